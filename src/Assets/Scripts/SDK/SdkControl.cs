/*
 * Links the game to the payment and analytics SDKs and applies what a purchase unlocks. At Start
 * the component registers as _Instance and gets a user id string: from local MyData values in test
 * mode or off Android, otherwise by asking the Java activity, which replies through setUid. setUid
 * splits that string into MyData, starts the HTTP fetches, starts TalkingData on Android and,
 * after one second, initialises the Java SDKs. onBilling starts a purchase. Off Android, or when
 * enableSDK is false, it grants the purchase at once. On Android it records a charge request and
 * asks Java to bill, and the reply comes back through OnBillingPublic into successCallBack.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public class SdkControl : MonoBehaviour {
	public static SdkControl _Instance;
	
	/// <summary>
	/// When false, onBilling skips the SDK and grants every purchase at once, even on Android.
	/// </summary>
	public static bool enableSDK = true;            //****  true真正payMent   false假装测试  ****
    public static bool GameTest = false;            //游戏内部测试功能
    public static bool useSdkExit = true;           //是否游戏退出加更多游戏
    public static bool isUseYD_xinShouLiBao = false;  //是否用移动的礼包数据

    
    public static bool isMapTuiJian = false;                  //是否开启推荐地图区域1~5
    public static bool isPingShen = false;                     //是否渠道过审           

    /// <summary>
    /// orderID is set by each Android purchase and read again in successCallBack to report the same
    /// order as paid.
    /// </summary>
    static string orderID;   
    static int sendIndex = -1;
    /// <summary>
    /// payName and payPrice are parallel arrays indexed by billing index 0 to 9, so index 2 reports
    /// the third name at price 36. Index 9 is the restore entry, priced 0.
    /// </summary>
    static string[] payName = new string[]{"6元金币","18元金币","36元金币","64元金币","12元神秘少女","6元葱妹","18元花和尚","18元怪物杀手","30元偶像英雄","恢复购买"};      //billindex对应金币商品名
    static double[] payPrice = new double[] { 6, 18, 36, 64, 12, 6, 18, 18, 30, 0 };     //billindex对应金币商品价格

    [HideInInspector]
    public bool isShowMoreGame;

    [DllImport("__Internal")]
    private static extern void _DioDiamond1();
    [DllImport("__Internal")]
    private static extern void _DioDiamond6();
    [DllImport("__Internal")]
    private static extern void _DioDiamond30();
    [DllImport("__Internal")]
    private static extern void _DioDiamond68();
    [DllImport("__Internal")]
    private static extern void _DioDiamond36();
    [DllImport("__Internal")]
    private static extern void _JueseCong();
    [DllImport("__Internal")]
    private static extern void _JueseShen();
    [DllImport("__Internal")]
    private static extern void _JueseHua();
    [DllImport("__Internal")]
    private static extern void _JueseGuai();
    [DllImport("__Internal")]
    private static extern void _JueseOu();
      
    //sdk初始化

	public void Start () {
		// onBilling reaches successCallBack through this static field, so Start must have run
		// before any purchase.
		_Instance = this;
		getUserInfo();

        Debug.Log("SdkControl--->Start name==" + this.name);
    }

	void getUserInfo()
    {
        // On every platform except Android, PhoneData.initCeShi runs before MyData is read below.
        if(Application.platform!=RuntimePlatform.Android)
        {
            PhoneData.initCeShi();
        }
		// Test mode builds the uid string from local values even on Android, so getUid and the
		// Java round trip are skipped.
		if(GameTest)     //开启调试
        {
            setUid(MyData.myUid+"~"+MyData.gameVer+"~"+MyData.gameCid+"~"+MyData.gameUid+"~"+MyData.merchant);
        }
        else if(Application.platform != RuntimePlatform.Android){       //2.关闭调试，电脑测试
			setUid(MyData.myUid+"~"+MyData.gameVer+"~"+MyData.gameCid+"~"+MyData.gameUid+"~"+MyData.merchant);
        }
		else
			getUid();
    }
	
	IEnumerator initAllSDK(){		
		// A one second wait after setUid passes before the Java SDKs are initialised on the UI
		// thread.
		yield return new WaitForSeconds(1);

        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject curActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        curActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            curActivity.Call("InitSDK");
        }));
	
	}
	public void sdkExit(){
		PublicSDKAndroid.Instance.ExitWithUI();
	}
	
	void OnDestroy() {
        TalkingDataGA.OnEnd();
        Debug.Log("TalkingDataGA onDestroy");
	}

	/// <summary>
	/// uid must hold at least five '~'-separated fields in the order myUid, gameVer, gameCid,
	/// gameUid, merchant. For example "1001~1.0~c1~g7~m2" sets myUid to "1001" and merchant to
	/// "m2". Fewer fields throw IndexOutOfRangeException. Each field is trimmed, so spaces around
	/// the separators are dropped.
	/// </summary>
	public void setUid(string uid)
	{
		string[] uidstr = uid.Split('~');
		MyData.myUid=uidstr[0].Trim();
		MyData.gameVer=uidstr[1].Trim();
		MyData.gameCid=uidstr[2].Trim();
		MyData.gameUid=uidstr[3].Trim();
		MyData.merchant=uidstr[4].Trim();
        // These requests start only after MyData holds the parsed ids.
        StartCoroutine(MyHttp.Instance.GetCS());
		StartCoroutine(MyHttp.Instance.GetMailList());
		StartCoroutine(MyHttp.Instance.GetNotice());
        if (Application.platform == RuntimePlatform.Android)
        {
            Debug.Log("前");
            Debug.Log("初始化TalkingDate  ID");
            // gameCid, which was parsed just above, is passed to TalkingData as the channel, and
            // the account is keyed by myUid.
            TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID", MyData.gameCid);			//初始化talkingdata GA
			TDGAAccount account = TDGAAccount.SetAccount(MyData.myUid);						//账号初始化接口
            Debug.Log("后");
        }
            
        Debug.Log("正常获取到 setUid===" + uid);
        if (Application.platform == RuntimePlatform.Android) StartCoroutine(initAllSDK()); 
	}
	public void getUid()
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject curActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        curActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
			// The Java getUID method gets this GameObject's name and the method name setUid, the
			// pair Unity's message sending needs to call setUid on this object with the uid
			// string.
			curActivity.Call("getUID",this.name,"setUid");
        }));

	}
	
	/// <summary>
	/// index selects both the product name for analytics and, in successCallBack, what is granted.
	/// sendIndex keeps the last requested index.
	/// </summary>
	public static void onBilling(int index)         //支付
    {
        sendIndex = index;
        Debug.Log("计费点ID=" + index);
        if (Application.platform != RuntimePlatform.Android)
        {
            _Instance.successCallBack(sendIndex);
            return;
        }
			if (!enableSDK)
            {
                _Instance.successCallBack(sendIndex);
                return;
            }	
            // The order id is the TalkingData device id followed by the current tick count, so
            // each request gets a new id.
            orderID = TalkingDataGA.GetDeviceId() + System.DateTime.Now.Ticks;//设置订单ID
 
            // payName[index] and payPrice[index] are read here, so an index outside 0 to 9 throws
            // before any billing call is made.
            TDGAVirtualCurrency.OnChargeRequest(orderID, payName[index], payPrice[index], "CH", 100, "PT");
             //创建订单信息
			PublicSDKAndroid.Instance.doBilling(index,"OnBillingPublic");
    }
	
	
	/// <summary>
	/// result must be the decimal billing index as text, such as "4". Any other text makes
	/// int.Parse throw and nothing is granted.
	/// </summary>
	void OnBillingPublic(string result)
    {
        Debug.Log("OnBillingPublic=" + result);
		successCallBack(int.Parse(result));
	}
	public void successCallBack(int results)     //支付回调方法
    {
        Debug.Log("  results=" + results );
		// The success event is sent only on Android and only when a billing request has set
		// orderID.
		if (Application.platform == RuntimePlatform.Android&&orderID!=null&&orderID!="") TDGAVirtualCurrency.OnChargeSuccess(orderID);
		// Indexes 0 to 3 buy gold. Indexes 4 to 8 unlock hero skins at a different slot: 4 goes to
		// 3, 5 to 4, 6 to 5, 7 to 7 and 8 to 8. Index 9 only shows a restore message, and any
		// other value grants nothing.
		switch (results)
        {
            case 0:
                Shop.Instance.buyGoldOK(0);
                break;
            case 1:
                Shop.Instance.buyGoldOK(1);
                break;
            case 2:
                Shop.Instance.buyGoldOK(2);
                break;
            case 3:
                Shop.Instance.buyGoldOK(3);
                break;
            case 4:
                // Each skin case follows the same steps. It marks the skin owned in GameData.pifu,
                // refreshes the lobby unlock display if the lobby HUD exists, and, if the in-game
                // HUD exists, closes its unlock panel, puts the skin on the player and removes
                // that role from the stage shop. Finally it selects the hero.
                GameData.pifu[3] = 1;
                if (LobbyHUDControl.Instance != null)
                {
                    LobbyHUDControl.Instance.heroJiesuo.Play();
					HeroScript.Instance.showUpDataHero(3);
				}
                if (GameHUDControl.Instance != null)
                {
                    GameHUDControl.Instance.closeHeroJiesuo();
                    MyPlayer.myPlayer.SetSkin(3);
                    StageManager.Instant.RemoveShopRole(3);
                }
				GameData.heroID=3;
                break;
            case 5:
                GameData.pifu[4] = 1;
                if (LobbyHUDControl.Instance != null)
                {
                    LobbyHUDControl.Instance.heroJiesuo.Play();
					HeroScript.Instance.showUpDataHero(4);
				}
                if (GameHUDControl.Instance != null)
                {
                    GameHUDControl.Instance.closeHeroJiesuo();
                    MyPlayer.myPlayer.SetSkin(4);
                    StageManager.Instant.RemoveShopRole(4);
                }
				GameData.heroID=4;
                break;
            case 6:
                GameData.pifu[5] = 1;
                if (LobbyHUDControl.Instance != null)
                {
                    LobbyHUDControl.Instance.heroJiesuo.Play();
					HeroScript.Instance.showUpDataHero(5);
					}
                if (GameHUDControl.Instance != null)
                {
                    GameHUDControl.Instance.closeHeroJiesuo();
                    MyPlayer.myPlayer.SetSkin(5);
                    StageManager.Instant.RemoveShopRole(5);
                }
				GameData.heroID=5;
                break;
            case 7:
                GameData.pifu[7] = 1;
                if (LobbyHUDControl.Instance != null)
                {
                    LobbyHUDControl.Instance.heroJiesuo.Play();
					HeroScript.Instance.showUpDataHero(7);
				}
                if (GameHUDControl.Instance != null)
                {
                    GameHUDControl.Instance.closeHeroJiesuo();
                    MyPlayer.myPlayer.SetSkin(7);
                    StageManager.Instant.RemoveShopRole(7);
                }
				GameData.heroID=7;
                break;
            case 8:
                GameData.pifu[8] = 1;
                if (LobbyHUDControl.Instance != null)
                {
                    LobbyHUDControl.Instance.heroJiesuo.Play();
					HeroScript.Instance.showUpDataHero(8);
				}
                if (GameHUDControl.Instance != null)
                {
                    GameHUDControl.Instance.closeHeroJiesuo();
                    MyPlayer.myPlayer.SetSkin(8);
                    StageManager.Instant.RemoveShopRole(8);
                }
				GameData.heroID=8;
                break;
            case 9:
					MyTips.Instance.openTips(Shop.Instance.parent,"恢复成功");
                break;

        }
        // Saving runs after every callback, including unknown indexes.
        SaveData.save();
        Debug.Log("支付成功======");
		
    }
    
    public void sendMoreGame()
    {
        // Only sets a flag here. linkMoreGame is the method that opens the Java side.
        isShowMoreGame = true;
    }

    public void linkMoreGame() //显示跳转点击内容
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject curActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        curActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
           
            curActivity.Call("moreGame");
        }));
    }
    
}
