/*
 * Keeps the game's shared state in static fields (settings, currencies, unlocks, per-map progress,
 * mail) and turns UI actions into audio, ad, billing and shop calls. Awake makes the first
 * instance the singleton and destroys any later copy's GameObject. The sound toggles and hero
 * purchases change static fields and then call SaveData.save to persist them. openGuanggao stores
 * the requested ad type in guanggaoType before it starts the ad, so that guanggaoEnd, called
 * afterwards, can hand out the matching reward. Mail IDs that have already been seen are kept in
 * one comma-separated string.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Unity requires a UnityAdscontrol component on the same GameObject as this one.
/// </summary>
[RequireComponent(typeof(UnityAdscontrol))]
public class GameData : MonoBehaviour
{

    #region 网络相关
    /// <summary>
    /// 网络状态 0:网络未连接,1:WIFI,2:3G
    /// </summary>
    public static int netWorkState=0;
    /// <summary>
    /// 运存
    /// </summary>
    public static long ram = 0;
    public static string oldVer = "0.00.001";
    #endregion
    #region 游戏数据
    /// <summary>
    /// 1:xx25xx
    /// </summary>
    public static int guideProgress=0;
    /// <summary>
    /// 1:已开启,0:关闭
    /// </summary>
    public static int yinyue = 0;
    /// <summary>
    /// 1:已开启,0:关闭
    /// </summary>
    public static int yinxiao = 0;
    /// <summary>
    /// 每张地图的米数0为已经解锁
    /// </summary>
    public static int[] levelMi = new int[3];
    /// <summary>
    /// 1:已解锁
    /// </summary>
    public static int[] UnLockNewScene = new int[3];
    /// <summary>
    /// 角色是否解锁
    /// </summary>
    public static int[] pifu = { 1, 0, 0, 0, 0, 0, 0, 0, 0 };
    /// <summary>
    /// 金币体力每次加10个
    /// </summary>
    public static int fen = 5;
    /// <summary>
    /// 收集数量
    /// </summary>
    public static int[] shoujiNum = new int[3];
    /// <summary>
    /// 收集物品最大数量
    /// </summary>
    public static int[] shoujiNumMax = { 10, 10, 10 };
    /// <summary>
    /// 收集物品奖励金币数量
    /// </summary>
    public static int[] shoujiJiangli = { 100, 100, 100 };
    /// <summary>
    /// 每张地图的速度
    /// </summary>
    public static float[] sudu = { 4.5f, 4.5f, 4.5f };

    /// <summary>
    /// 每张地图的难度
    /// </summary>
    public static int[] nandu = new int[3];
    /// <summary>
    /// 最好记录
    /// </summary>
    public static int BestRecord = 0;
    /// <summary>
    /// 第一次进游戏奖励
    /// </summary>
    public static int FirstPlay = 0;
    /// <summary>
    /// 解锁地图花费的积分
    /// </summary>
    public static int[] UnLockLimits = { 1500, 5500 };
    /// <summary>
    /// 当没开地图到指定距离出现弹窗
    /// </summary>
    public static int[] HaveCreatUnlockTips = new int[3];
    #endregion
    /// <summary>
    /// 复活消耗金币
    /// </summary>
    public static int fuhuoPrice = 200;
    public static int guanggao = 1;
    /// <summary>
    /// guanggaoEnd reads the entry at zaixianjiangliID, multiplies it by 60 and subtracts
    /// SaveData.miao for the remaining-time text. For example, an entry of 5 with miao at 120 gives
    /// 180.
    /// </summary>
    public int[] zaixianjiangli;
    public int shoujijinbi;
    public int lianxusiwang;
    public int weikanguanggao;
    public static int[] itemNum=new int[2];
    public static int[] itemPrice = { 100, 100};
    public static float bgSpeed = 3;
    public static string severTime = "01/01/2016";
    public static bool isNewDay = false;
    
    public static List<MailData> mails = new List<MailData>();
    /// <summary>
    /// Comma-separated IDs kept by addOldMailID. An empty string means no IDs have been recorded.
    /// </summary>
    public static string oldMailIDs = string.Empty;
    public static List<string> noitce = new List<string>();
    public static int tryOnMapID = 0;
    public static bool isteaching = false;
    /// <summary>
    /// 是否第一次弹出cj路障出现弹窗
    /// </summary>
    public static int step400ShowShopRole = 0;
    /// <summary>
    /// 是否第一次cj道路障死亡弹窗
    /// </summary>
    public static int step400DeadShowShopRoleMenu = 0;
    /// <summary>
    /// 强制广告开关
    /// </summary>
    public static int kaiguan_qiangzhiguanggao = 1;

    /// <summary> 游戏数据管理类 </summary>
    public heroData heroObj;
    public goldData goldObj;
    public levelData levelObj;
    public AudioClip sd_qiehuan;
    public AudioClip sd_anjian;
    public AudioClip sd_shouji;
    public AudioClip sd_game;
    public AudioClip sd_zaixian;
    public AudioClip sd_fh;
    private static GameData _instance;
    /// <summary>
    /// Returns the instance that Awake registered. If none has been registered yet, it builds one
    /// with new.
    /// </summary>
    public static GameData Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameData();
            }
            return _instance;
        }
    }
    
	/// <summary>
	/// new int() is 0, so each of these counters and selections starts at zero. buyHero compares
	/// gold against hero prices and writes the bought index into heroID.
	/// </summary>
	public static int zaixianjiangliID=new int();
	public static int navigation=new int();
	public static int xinshoulibao=new int();
	public static int levelType=new int();
	public static int gold=new int();
	public static int diamond=new int();
	public static int levelID=new int();
	public static int heroID=new int();
	public static int siwangcishu=new int();
	public static int qiandaoNum=new int();
	public static string qiandaoTime;
	public static string oneTime;
	public static int jinriqiandao=new int();
    

    /// <summary>
    /// The first GameData to wake becomes the singleton. Any later one destroys its whole
    /// GameObject at once, so Instance and the static state stay tied to the first.
    /// </summary>
    public void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
            Debug.Log("GameData-->Start");
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }
    private void initData()
    {
    }

    /// <summary>
    /// buyHero calls this by name through Invoke, so renaming it breaks that delayed call. It opens
    /// shop tab 0.
    /// </summary>
    public void openGold()
    {
        Shop.Instance.openShop(0);
    }

    /// <summary> 声音设置 </summary>
    public static void setYinyue()
    {
        // The button sound plays before the flag flips. Turning music on resumes Music.musicID,
        // and turning it off pauses it. The new 0/1 value is then saved.
        Music.Instance().playSound("sd_anjian");
        if (yinyue == 0)
        {
            yinyue = 1;
            Music.Instance().playMusic(Music.musicID);
        }
        else
        {
            Music.Instance().PauseMusic();
            yinyue = 0;
        }
        SaveData.save();
    }

    /// <summary> 设置音效 </summary>
    public static void setYinxiao()
    {
        // This only flips the 0/1 flag and saves it. No sound is started or stopped here.
        Music.Instance().playSound("sd_anjian");
        if (yinxiao == 0)
        {
            yinxiao = 1;
        }
        else
        {
            yinxiao = 0;
        }
        SaveData.save();
    }
    /// <summary> 设置广告类 </summary>
    private int guanggaoType;
    /// <summary>
    /// Records the type first, because guanggaoEnd branches on it. Types -1 to 4 each start a
    /// different ad. Any other value starts nothing, but it still replaces guanggaoType.
    /// </summary>
    public void openGuanggao(int type)
    {
        guanggaoType = type;
        switch (type)
        {
            case -1:
                UnityAdscontrol.ads.Qiangzhi();
                break;
            case 0:
                UnityAdscontrol.ads.Kan();
                break;
            case 1:
                UnityAdscontrol.ads.Shuangbei();
                break;
            case 2:
                UnityAdscontrol.ads.Shouji();
                break;
            case 3:
                UnityAdscontrol.ads.Shangchang();
                break;
            case 4:
                UnityAdscontrol.ads.Jiesuan();
                break;
        }
    }
    /// <summary>
    /// Dispatches the reward for the last recorded ad type. Type -1 reshows the failure panel and
    /// refreshes the timer text. Types 0 to 2 call GameHUDControl reward closers, and type 3 closes
    /// the shop's ad. Type 4 and unknown types do nothing here.
    /// </summary>
    public void guanggaoEnd()
    {
        if (guanggaoType == -1)
        {
            GameHUDControl.Instance.shibaiPlane.SetActive(true);
            GameHUDControl.Instance.zaixianjiangliTime.text = ((GameData.Instance.zaixianjiangli[zaixianjiangliID] * 60) - SaveData.miao).ToString();
        }else if (guanggaoType == 0)
        {
            GameHUDControl.Instance.fuhuo(2);
        }
        else if (guanggaoType == 1)
        {
            GameHUDControl.Instance.closeZaixianjiangli(3);
        }
        else if (guanggaoType == 2)
        {
            GameHUDControl.Instance.closeShuangbeijiangli(2);
        }
        else if (guanggaoType == 3)
        {
            Shop.Instance.closeGuanggao();
        }
    }
    /// <summary> 解锁角色  购买皮肤 </summary>
    public void buyHero(int id)
    {
        // For Pricetype 0, gold must be at least the hero's Price. On success the price is
        // deducted through a negative setGold, the skin is marked unlocked, both HUD paths are
        // refreshed, the hero is selected and the data is saved. If gold is short, a tip appears
        // and the gold shop opens 0.5 s later.
        if (GameData.Instance.heroObj.dataArray[id].Pricetype == 0)
        {
            if (gold >= GameData.Instance.heroObj.dataArray[id].Price)
            {
                Gold.Instance.setGold(-GameData.Instance.heroObj.dataArray[id].Price);
                pifu[id] = 1;
                if (LobbyHUDControl.Instance != null)
                {
                    LobbyHUDControl.Instance.heroJiesuo.Play();
                    HeroScript.Instance.showUpDataHero(id);
                }
                if (GameHUDControl.Instance != null)
                {
                    GameHUDControl.Instance.closeHeroJiesuo();
                    MyPlayer.myPlayer.SetSkin(id);
                    StageManager.Instant.RemoveShopRole(id);
                }
                heroID = id;
                SaveData.save();
            }
            else
            {
                MyTips.Instance.openTips("金币不足");
                Invoke("openGold", 0.5f);
            }
        }
        else
        {
            // Other price types go to SdkControl.onBilling instead. Hero ids 3, 4, 5, 7 and 8 map
            // to billing codes 4, 5, 6, 7 and 8, and any other id does nothing. pifu is not
            // changed on this path.
            switch (id)
            {
                case 3:
                    SdkControl.onBilling(4);
                    break;
                case 4:
                    SdkControl.onBilling(5);
                    break;
                case 5:
                    SdkControl.onBilling(6);
                    break;
                case 7:
                    SdkControl.onBilling(7);
                    break;
                case 8:
                    SdkControl.onBilling(8);
                    break;
            }
        }

    }

    #region 邮件
    /// <summary>
    /// Appends id only if it is not already in the list. The first id is stored without a comma.
    /// For example, "3,7" plus 7 stays the same, and plus 9 becomes "3,7,9". Every entry must parse
    /// as an int, or int.Parse throws.
    /// </summary>
    public void addOldMailID(int id)
    {
        if (oldMailIDs.Equals(string.Empty))
            oldMailIDs = oldMailIDs + id;
        else
        {
            string[] oldIDs = oldMailIDs.Split(',');
            for (int i = 0; i < oldIDs.Length; i++)
            {
                if (id == int.Parse(oldIDs[i]))
                    return;
            }
            oldMailIDs = oldMailIDs + "," + id;
        }
    }
    #endregion

    /// <summary>
    /// Always returns opaque white.
    /// </summary>
    public static Color getColor()
    {
        return new Color(1f, 1f, 1f, 1f);
    }

}
