/*
 * Runs the gold shop. Start shows each hot-sale badge whose goldObj entry has Rexiao of at least
 * 1, and shows the ad button when guanggao is not 0. Each purchase and ad action sends a
 * TalkingData event. buyGoldOK grants the gold amount from the matching goldObj entry.
 */
using UnityEngine;

public class Shop : MonoBehaviour {
	private static Shop _instance;
	public static  Shop Instance
	{
		get
		{
			if (_instance == null) 
			{
				_instance = new Shop();
			}
			return Shop._instance;
		}
	}
	public void Awake()
	{
		_instance = this;
	}

	public Transform parent;
	public GameObject shopPlane;
	public GameObject[] rexiao;

	public GameObject guanggao;

	// Use this for initialization
	void Start () {
		for (int i = 0; i < rexiao.Length; i++) {
			// Badge i matches goldObj.dataArray[i], so the data array needs at least as many
			// entries as rexiao.
			if (GameData.Instance.goldObj.dataArray [i].Rexiao < 1)
				rexiao [i].SetActive (false);
			else 
				rexiao [i].SetActive (true);
		}
		if(GameData.guanggao==0)
			guanggao.SetActive(false);
		else
			guanggao.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void openGuanggao(){
		TalkingDataControl.OnEvent (23);
		GameData.Instance.openGuanggao (3);
	}
	public void closeGuanggao(){
		TalkingDataControl.OnEvent (24);
		Gold.Instance.setGold (100);
		MyTips.Instance.openTips (parent, "金币+" + 100);
	}

	public void openShop(int id) {
		// Only id 0 opens anything.
		if (id == 0) {
			shopPlane.SetActive (true);
			TalkingDataControl.OnEvent(0);
		}
	}

	public void closeShop(int id) {
		closeShop1 ();
	}
	
	void closeShop1() {
		shopPlane.SetActive (false);
	}

	public void buyGold(int id){
		// Example: buyGold(2) sends event 20 and billing code 2, and buyGoldOK is later called
		// with the same id.
		TalkingDataControl.OnEvent( 18 + id);
		SdkControl.onBilling(id);
	}

	public void buyGoldOK(int id){
		// setGold already saves, so this save repeats the same write.
		Gold.Instance.setGold (GameData.Instance.goldObj.dataArray [id].Num);
		MyTips.Instance.openTips (parent, "金币+" + GameData.Instance.goldObj.dataArray [id].Num);
		SaveData.save ();
	}

	public void Huifugoumai(){
		SdkControl.onBilling(9);
	
	}
}
