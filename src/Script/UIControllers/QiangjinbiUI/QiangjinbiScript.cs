/*
 * Timed tap-for-gold minigame. openGold resets the counters and starts a 5 s pointer spin whose
 * completion ends the round, each qiangjinbi tap adds 50 gold, and Update ends the round early
 * when taps outpace elapsed SaveData.miao seconds. The end type decides buyGold: a timed end
 * credits the collected gold, while an early end shows 36000 and starts billing item 3. Closing
 * reopens the win or lose flow.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class QiangjinbiScript : MonoBehaviour {
	private static QiangjinbiScript _instance;
	public GameObject goldPanel,goldClose,goldStr1,goldStr2,goldStr3,goldLingqu,goldQueding;
	public Image zhizhen;
	public Text goldNumText;
	public int goldNum;
	public GameObject goldPrice;
	int miao;
	int dianjicishu;
	public ParticleSystem baojinbi;
	public static QiangjinbiScript Instance{
		get{
			if(null ==_instance){
				_instance = new QiangjinbiScript();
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
	int endType;
	// Update is called once per frame
	void Update () {
		// The check only runs after at least one second has passed. With miao 10 at opening and
		// SaveData.miao now 12, three or more taps (2 × 1.5) end the round with endType 1;
		// goldClose then turns active, so the check stops.
		if(goldPanel.activeSelf 
			&& !goldClose.activeSelf 
			&& SaveData.miao>miao 
			&& dianjicishu>=(SaveData.miao-miao)*1.5f){
			endType=1; goldTimeEnd();
		}
	}
	public void openGold()
	{
		miao = SaveData.miao;
		dianjicishu = 0;
		endType=0;
		goldPanel.SetActive (true);
		goldClose.SetActive (false);
		goldStr1.SetActive (true);
		goldStr2.SetActive (false);
		goldStr3.SetActive (false);
		goldLingqu.SetActive (true);
		goldQueding.SetActive (false);
		goldPrice.SetActive (false);

		goldNum = 0;
		goldNumText.text = "x" + 0;
		// Stops a spin left from an earlier round so its completion cannot end this one.
		zhizhen.transform.DOKill();
		if (!goldClose.activeSelf) {
			zhizhen.transform.DOLocalRotate (new Vector3 (0, 0, -360), 5, RotateMode.FastBeyond360).OnComplete (goldTimeEnd);
		}
	}
	public void qiangjinbi()
	{
		goldNum += 50;
		goldNumText.text = "x" + goldNum;
		dianjicishu++;
		baojinbi.Play();
	}
	void goldTimeEnd(){
		if(endType==0){
			goldClose.SetActive (true);
			goldStr1.SetActive (false);
			goldStr2.SetActive (true);
			goldLingqu.SetActive (false);
			goldQueding.SetActive (true);
			goldNumText.text = "x" + goldNum;
		}else{
			goldClose.SetActive (true);
			goldStr1.SetActive (false);
			goldStr3.SetActive (true);
			goldLingqu.SetActive (false);
			goldQueding.SetActive (true);
			goldPrice.SetActive (true);
			goldNumText.text = "x" + 36000;
		}
	}
	public void buyGold()
	{
		if(endType==0){
			GameData.gold += goldNum;
			MyTips.Instance.openTips("金币+" + goldNum);
			closeGold();
		}else{
			SdkControl.onBilling (3); 
		}
	}
	public void closeGold()
	{
		goldPanel.SetActive (false);
        if (WinScript.Instance.win)
        {
            WinScript.Instance.OpenShengli();
        }else if(LoseScript.Instance.lose)
        {
            LoseScript.Instance.OpenShibai();
        }
    }
}
