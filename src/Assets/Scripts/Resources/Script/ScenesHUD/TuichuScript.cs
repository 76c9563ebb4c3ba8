/*
 * Shows the quit confirmation dialog with a scale pop. StartHUDControl opens it on Android Escape.
 * The quit button calls Application.Quit, which does nothing in the Editor. The continue button
 * shrinks the dialog and hides the panel once the tween completes.
 */
using UnityEngine;
using DG.Tweening;

public class TuichuScript : MonoBehaviour {

	private static TuichuScript _instance;
	public static  TuichuScript Instance
	{
		get
		{
			if (_instance == null) 
			{
				_instance = new TuichuScript();
			}
			return TuichuScript._instance;
		}
	}
	public void Awake()
	{
		_instance = this;
	}
	public GameObject tuichuPanel;
	public Transform tuichuObj;
	
	// Use this for initialization
	void Start () {
	
	}

	public void OpenTuichu() {
		tuichuPanel.SetActive(true);
		tuichuObj.localScale = Vector3.zero;
		tuichuObj.DOScale(1, 0.3f).SetEase(Ease.OutBack);
	}

	public void ClickTuichuButton() {
		Application.Quit ();
	}

	public void ClickJixuyouxiButton() {
		tuichuObj.DOScale(0, 0.3f).SetEase(Ease.InBack).OnComplete(CloseTuichuPanel);
	}
	
	void CloseTuichuPanel() {
		tuichuPanel.SetActive(false);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
