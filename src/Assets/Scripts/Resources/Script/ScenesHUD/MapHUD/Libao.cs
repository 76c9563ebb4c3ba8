/*
 * Runs the gift-pack panel and the notice panel. Update finds the pack's child widgets under
 * libaoPlane. openLibao tints the price labels and shows the pack, and buyLibao either starts a
 * billing request or grants the pack directly. buyLibaoOK hands out the rewards, closes the panel
 * and saves. The notice panel joins GameData's notice lines and animates in and out like the other
 * popups.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Libao : MonoBehaviour {
	
	private static Libao _instance;
	public static  Libao Instance
	{
		get
		{
			if (_instance == null) 
			{
				_instance = new Libao();
			}
			return Libao._instance;
		}
	}
	public void Awake()
	{
		_instance = this;
	}

	public Transform parent;
	public GameObject libaoPlane;
	public Sprite[] closeSprite, buySprite;
	
	System.Random rand;
	
	void Start () {
		rand = new System.Random();
	}
	
	
	Transform[] libao;
	Image[] close, buy;
	GameObject[] quxiao;
	Text[] price;
	GameObject[] shou;
	void Update() {
		// Every frame the arrays are rebuilt with one slot, so only the first child of libaoPlane
		// is tracked. openLibao and closeLibao read these arrays, so at least one Update must run
		// before either is called.
		libao = new Transform[1];
		close = new Image[libao.Length];
		buy = new Image[libao.Length];
		quxiao = new GameObject[libao.Length];
		price = new Text[libao.Length];
		shou = new GameObject[libao.Length];
		for (int i=0; i<libao.Length; i++) {
			libao[i] = libaoPlane.transform.GetChild(i);
		}

		for (int i=0; i<buy.Length; i++) {
			// The pack's children must be in this order: close image, buy image (whose first child
			// is the hand object), cancel object and price text.
			close[i] = libao[i].GetChild(0).GetComponent<Image>();
			buy[i] = libao[i].GetChild(1).GetComponent<Image>();
			shou[i] = libao[i].GetChild(1).GetChild(0).gameObject;
			quxiao[i] = libao[i].GetChild(2).gameObject;
			price[i] = libao[i].GetChild(3).GetComponent<Text>();

		}
	}

	void getCs(){
		for (int i=0; i<price.Length; i++) {
			price[i].color = GameData.getColor();
		}
	}
	int libaoID;

	public void openLibao(int id) {
		libaoID = id;
		getCs ();
		libaoPlane.SetActive (true);
		libao [id].gameObject.SetActive (true);
	}

	public void closeLibao() {
		for (int i=0; i<libao.Length; i++) {
			libao [i].gameObject.SetActive (false);
		}
		libaoPlane.SetActive (false);
		switch (libaoID) {
		case 2:
		case 3:
		case 4:
		case 5:
			break;
		case 9:
		case 10:
			break;
		}
	}

	public void buyLibao(int id){
		// Ids 0 to 7 start billing with the code in each case, such as 1 to 6 and 3 to 9. Ids 8 to
		// 10 skip billing and grant the pack at once.
		switch (id) {
		case 0:
			SdkControl.onBilling(2);
			break;
		case 1:
			SdkControl.onBilling(6);
			break;
		case 2:
			SdkControl.onBilling(8);
			break;
		case 3:
			SdkControl.onBilling(9);
			break;
		case 4:
			SdkControl.onBilling(10);
			break;
		case 5:
			SdkControl.onBilling(11);
			break;
		case 6:
			SdkControl.onBilling(12);
			break;
		case 7:
			SdkControl.onBilling(13);
			break;
		case 8:
			buyLibaoOK(8);
			break;
		case 9:
			buyLibaoOK(9);
			break;
		case 10:
			buyLibaoOK(10);
			break;
		}
	}

	/// <summary>
	/// Gold and Diamond also save inside their setters, and the save at the end also keeps the item
	/// counts and the flag set here.
	/// </summary>
	public void buyLibaoOK(int id) {
		switch (id) {
		case 0:
			Shop.Instance.buyGoldOK(2);
			break;
		case 1:
			break;
		case 2:
			
			break;
		case 3:
			
			break;
		case 4:
			
			break;
		case 5:
			
			break;
		case 6:
			GameData.itemNum[0] += 20;
			GameData.itemNum[1] += 30;
			MyTips.Instance.openTips(parent, "生命守护+20 超级护盾+30");
			break;
		case 7:
			// setGold and setDiamond start the animated counters, so the totals on screen catch up
			// over the next frames.
			Gold.Instance.setGold(1000);
			Diamond.Instance.setDiamond(40);
			GameData.itemNum[0]++;
			GameData.itemNum[1]+=2;
			GameData.xinshoulibao=1;
			MyTips.Instance.openTips(parent, "购买成功");
			break;
		case 8:
			Gold.Instance.setGold(100);
			Diamond.Instance.setDiamond(10);
			GameData.itemNum[0]++;
			GameData.itemNum[1]++;
			MyTips.Instance.openTips(parent, "领取成功");
			break;
		case 9:
			GameData.itemNum[0]++;
			MyTips.Instance.openTips(parent, "生命守护+1");
			break;
		case 10:
			GameData.itemNum[1]++;
			MyTips.Instance.openTips(parent, "超级护盾+1");
			break;
		}
		closeLibao ();
		SaveData.save ();
	}

	public GameObject gonggaoPanel;
	public Transform gonggaoObj;
	public Text gonggaoText;
	public static int gonggaoNum = 1;
	public void openGonggao() {
		// gonggaoNum is static, so it keeps counting across scene loads. It starts at 1, reaches 0
		// after the first open and keeps going negative after that.
		gonggaoNum--;
		gonggaoPanel.SetActive (true);
		// Each notice entry is shown on its own line.
		gonggaoText.text = string.Join ("\n", GameData.noitce.ToArray ());
		gonggaoObj.localScale = Vector3.zero;
		gonggaoObj.DOScale (1, 0.3f).SetEase (Ease.OutBack);
	}
	public void closeGonggao() {
		gonggaoObj.DOScale (0, 0.3f).SetEase (Ease.InBack).OnComplete (closeGonggao1);
	}
	
	void closeGonggao1() {
		gonggaoPanel.SetActive (false);
	}
}
