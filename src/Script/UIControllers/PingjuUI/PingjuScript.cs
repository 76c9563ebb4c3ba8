/*
 * Draw dialog: OpenPingju bounces the content up from scale 0. ClosePingju shrinks it to 0 and
 * deactivates the panel when that 0.3 s tween ends.
 */
using UnityEngine;
using DG.Tweening;
public class PingjuScript : MonoBehaviour {
	public  GameObject pingjuPanel;
	public  Transform pingjuObj;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public  void OpenPingju()
	{
		pingjuPanel.SetActive (true);
		pingjuObj.localScale = Vector3.zero;
		pingjuObj.DOScale (1f, 0.3f).SetEase (Ease.OutBounce);
	}
	public  void ClosePingju()
	{
		pingjuObj.DOScale (0, 0.3f).SetEase (Ease.InBack).OnComplete (closePingjuPanel);
	}
	void closePingjuPanel()
	{
		pingjuPanel.SetActive (false);
    }
}
