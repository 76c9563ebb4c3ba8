/*
 * Holds the lose flag and the failure panel. OpenShibai shows no panel of its own but forwards to
 * WinScript.OpenShengli. CloseShibai shrinks the content to 0 over 0.3 s and hides the panel in
 * the tween's completion.
 */
using UnityEngine;
using DG.Tweening;
public class LoseScript : MonoBehaviour {
	private static LoseScript _instance;
	public  GameObject shibaiPanel;
	public  Transform shibaiObj;
	public  bool lose;
	public static LoseScript Instance{
		get{
			if(null ==_instance){
				_instance = new LoseScript();
			}
			return _instance ;
		}
	}
	
	public void  Awake(){
		_instance = this;	
	}
	// Use this for initialization
	void Start () {
		lose = false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public  void OpenShibai()
	{
        WinScript.Instance.OpenShengli();
	}

	public  void CloseShibai()
	{
		shibaiObj.DOScale (0, 0.3f).SetEase (Ease.InBack).OnComplete (CloseShibaiPanel);
	}

	void CloseShibaiPanel()
	{
		shibaiPanel.SetActive (false);
	}
}
