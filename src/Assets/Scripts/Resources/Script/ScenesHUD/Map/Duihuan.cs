/*
 * Opens and closes the code-redemption panel with a 0.3 second scale pop from 0 to 1, and shrinks
 * it before hiding it. An empty code only shows a tip; any other text is passed to a MyHttp
 * coroutine.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Duihuan : MonoBehaviour {

	public GameObject duihuanPanel;
	public Transform duihuanObj;
	public Text cdkText;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OpenDuihuan() {
		duihuanPanel.SetActive(true);
		duihuanObj.localScale = Vector3.zero;
		duihuanObj.DOScale(1, 0.3f).SetEase(Ease.OutBack);
	}
	
	public void CloseDuihuan() {
		// The panel is hidden in OnComplete, so the shrink animation stays visible until it
		// finishes.
		duihuanObj.DOScale(0, 0.3f).SetEase(Ease.InBack).OnComplete(CloseDuihuanPanel);
	}
	
	void CloseDuihuanPanel() {
		duihuanPanel.SetActive(false);
	}

	public void cdkDuihuan() {
		if (string.IsNullOrEmpty (cdkText.text)) {
			MyTips.Instance.openTips ("请输入兑换码！");
			return;
		}
		StartCoroutine (MyHttp.Instance.GetCdkKey (cdkText.text));
	}
}
