/*
 * Revive dialog: OpenFuhuo shows the panel and bounces its content up from scale 0 over 0.3 s.
 * CloseFuhuo hides it and hands on to LoseScript.OpenShibai, while fuhuo clears LoseScript's lose
 * flag and hides the panel without that hand-off.
 */
using UnityEngine;
using DG.Tweening;
public class FuhuoScript : MonoBehaviour {
	private static FuhuoScript _instance ;
	public  GameObject fuhuoPanel;
	public Transform fuhuoObj;
	public static FuhuoScript Instance{
		get{
			if(null ==_instance){
				_instance = new FuhuoScript();
			}
			return _instance ;
		}
	}

	public void  Awake(){
		_instance = this;	
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public  void OpenFuhuo()
	{
		fuhuoPanel.SetActive (true);
		fuhuoObj.localScale = Vector3.zero;
		fuhuoObj.DOScale (1f, 0.3f).SetEase (Ease.OutBounce);
	}
	public void CloseFuhuo(){
		fuhuoPanel.SetActive (false);
        LoseScript.Instance.OpenShibai();
	}
	void CloseFuhuoPanel()
	{
		fuhuoPanel.SetActive (false);
	}

	public void fuhuo()
	{
		LoseScript.Instance.lose = false;
		CloseFuhuoPanel ();
	}

}
