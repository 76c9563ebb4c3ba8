/*
 * Holds the win flag and the victory panel. OpenShengli activates the panel on every call and sets
 * win, which QiangjinbiScript.closeGold reads to reopen this panel. CloseShengli hides the panel
 * without animation and leaves win unchanged.
 */
using UnityEngine;
using DG.Tweening;
public class WinScript : MonoBehaviour {
	private static WinScript _instance;
	public  GameObject shengliPanel;
	public static WinScript Instance{
		get{
			if(null ==_instance){
				_instance = new WinScript();
			}
			return _instance ;
		}
	}
	
	public void  Awake(){
		_instance = this;	
	}
	public bool win;
	// Use this for initialization
	void Start () {
		win = false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public  void OpenShengli()
	{
		if (!win)
		{
            shengliPanel.SetActive (true);
        }else{
            shengliPanel.SetActive(true);
        }
		win = true;
    }
	
	public  void CloseShengli()
	{
		CloseShengliPanel ();
	}
	
	void CloseShengliPanel()
	{
		shengliPanel.SetActive (false);
	}
}
