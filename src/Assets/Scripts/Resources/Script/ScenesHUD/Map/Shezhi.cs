/*
 * Start sets the music and sound toggles from the stored GameData values. The toggles' callbacks
 * forward each change to GameData.setYinyue or setYinxiao. OpenShezhi fills the about text and
 * pops the settings panel in, and CloseShezhi shrinks the panel and then hides it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using LitJson;

public class Shezhi : MonoBehaviour {

	public GameObject shezhiPanel;
	public Transform shezhiObj;
	public Toggle yinyue, yinxiao;
	public Text guanyuText;
	string guanyuStr = "斗龙战士龙魂之光\n游戏版本：V1.0\n公司名：炫彩互动网络科技有限公司\n客服电话：4000-000-000";

	// Use this for initialization
	void Start () {
		// A stored 0 means the setting is on, so the toggle is checked only for 0 and any other
		// value shows it off.
		if (GameData.yinyue == 0) {
			yinyue.isOn=true;
		}else
			yinyue.isOn=false;
		if (GameData.yinxiao == 0) {
			yinxiao.isOn=true;
		}else
			yinxiao.isOn=false;

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void OpenShezhi() {
		guanyuText.text = guanyuStr;
		shezhiPanel.SetActive(true);
		shezhiObj.localScale = Vector3.zero;
		shezhiObj.DOScale(1, 0.3f).SetEase(Ease.OutBack);
	}
	
	public void CloseShezhi() {
		shezhiObj.DOScale(0, 0.3f).SetEase(Ease.InBack).OnComplete(CloseShezhiPanel);
	}
	
	void CloseShezhiPanel() {
		shezhiPanel.SetActive(false);
	}

	public void setYinyue(){
		GameData.setYinyue ();
	}

	public void setYinxiao(){
		GameData.setYinxiao ();
	}
}
