/*
 * Pause dialog with music and sound toggles. Start mirrors the stored settings, where a stored 0
 * turns the toggle on. OpenPause and ClosePause bounce the content in and shrink it out over 0.3
 * s, and the toggle callbacks leave the switching to GameData.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class PauseScript : MonoBehaviour {
	public  GameObject pausePanel;
	public  Transform pauseObj;
    public  Toggle yinyue,yinxiao;
   
	// Use this for initialization
	void Start () {
        if (GameData.yinyue == 0)
        {
            yinyue.isOn = true;
        }
        else
        {
            yinyue.isOn = false;
        }
        if (GameData.yinxiao == 0)
        {
            yinxiao.isOn = true;
        }
        else
        {
            yinxiao.isOn = false;
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
	public  void OpenPause()
	{
		pausePanel.SetActive (true);
		pauseObj.localScale = Vector3.zero;
		pauseObj.DOScale (1f, 0.3f).SetEase (Ease.OutBounce);
    }
	public  void ClosePause()
	{
		// The panel is deactivated only after the shrink tween completes.
		pauseObj.DOScale (0, 0.3f).SetEase (Ease.InBack).OnComplete (ClosePause1);
	}
	void  ClosePause1()
	{
		pausePanel.SetActive (false);
	}

    public void setYinyue()
    {
        GameData.setYinyue( );
    }
    public void setYinxiao()
    {
        GameData.setYinxiao();
    }

}
