/*
 * In-level HUD controller that routes the player's death through a chain of dialogs (revive,
 * online reward, forced ad, double reward, failure), pays out gold for each choice, and handles
 * hero and level unlock dialogs, shop shortcuts and the fly/drop input. Its choices hinge on
 * GameData state: levelID, guideProgress, the death counter siwangcishu and the online reward
 * tiers in zaixianjiangli, all measured against the play-time seconds in SaveData.miao. Ad-based
 * choices hand the rest to GameData.openGuanggao with a code; the others reset the player through
 * StageManager and change the balance through Gold.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class GameHUDControl : MonoBehaviour
{
    private static GameHUDControl _instance;
    public Transform parent;
    public static GameHUDControl Instance
    {
        get
        {
            if (null == _instance)
            {
                _instance = new GameHUDControl();
            }
            return _instance;
        }
    }

    public void Awake()
    {
        // A later instance simply replaces the stored one; nothing is destroyed.
        _instance = this;
    }
    #region######## DUOTIME ############
    public System.Random rand;
    public Sprite[] yindaoTipsSprite;
    public Image yindaoTips;
    public GameObject shibaiPlane, fuhuoPlane, pojiluPlane;//失败界面，复活界面，破纪录界面
    public GameObject zaixianjiangliPlane,//在线奖励界面
                        shuangbeijiangliPlane,//双倍奖励界面
                        heroJiesuoPlane, //英雄解锁界面
                        mianfeiJiesuoPlane,//免费英雄解锁界面
						levelJiesuoPlane;//关卡解锁界面
    public Text zaixianjiangliTime, shoujijinbiText, shoujijinbix2Text;
    public Sprite[] jiesuoIconSprite, jiesuoInfoSprite;//各英雄解锁图片
    public Image jiesuoIconImage, jiesuoInfoImage;//解锁界面图片
    public GameObject jiesuoGold, jiesuoRMB;
    public Text jiesuoPrice;
    public GameObject zaixianjiangliPiaojinbi;
    public GameObject  shuangbeijiangliPiaojinbi1, shuangbeijiangliPiaojinbi2;
    public Sprite[] levelJiesuoIconSprite;//各关卡解锁图片
    public Image levelJiesuoIconImage;//解锁界面图片
    public int shoujijinbi;//收集到的金币
 	/// <summary>
 	/// Copy of GameData.levelID taken by openLevelJiesuo, so closeLevelJiesuo advances from the
 	/// level that was unlocked.
 	/// </summary>
 	private int levelID;//解锁到的关卡
	/// <summary>
	/// Hero shown in the open unlock dialog; buyHero buys this id.
	/// </summary>
	public int heroID;//解锁中的英雄
    void Start()
    {
        init();
    }
    void Update()
    {
    }
	//用户界面-初始化
	void init()
	{
		rand=new System.Random();
		StartHUDControl.musicOpen=true;
		Music.Instance().playMusic("bg_menu");
	}
	//界面动画-打开界面
	public void uiMoveCome(int type){}
	//界面动画-隐藏界面
	public void uiMoveOut(int type){}
	//新手引导-设置箭头图片
	public void setYindaoTips(int id)
	{
		// A negative id hides the guide arrow. Otherwise id indexes yindaoTipsSprite, and the
		// image resizes to that sprite's native size.
		if(id>-1)
		{
			yindaoTips.gameObject.SetActive(true);
			yindaoTips.sprite=yindaoTipsSprite[id];
			yindaoTips.SetNativeSize ();
		}
		else{
			yindaoTips.gameObject.SetActive(false);
		}
	}
	//点击奖励-关闭奖励-跳转场景
	public void backMap(int id)
	{
		// Leaving is refused only for id 0 during the first guide steps (level 0, guideProgress
		// below 4). Level 0 with guideProgress 100 returns to the lobby; every other case goes to
		// the map.
		if (id == 0 && GameData.levelID == 0 && GameData.guideProgress < 4)
		{
			MyTips.Instance.openTips("正在进行新手引导，无法退出游戏");
			return;
		}
        if (GameData.levelID == 0 && GameData.guideProgress == 100)
		{
			LoadLevel.loadLevel(LoadLevel.SceneName.LobbyHUD.ToString ());
			return;
		}
        LoadLevel.loadLevel(LoadLevel.SceneName.MapHUD.ToString());
	}
	/**
	 * 返回大厅
	 */
	public void backLobby()
	{
		Music.Instance().playSound("sd_anjian");
		LoadLevel.loadNewLevel(LoadLevel.SceneName.LobbyHUD.ToString());
	}
	//返回商店
	public void backLobbyUp()
	{
		Music.Instance().playSound("sd_anjian");
		LobbyHUDControl.shop=true;
		LoadLevel.loadNewLevel(LoadLevel.SceneName.LobbyHUD.ToString());
	}
	/// <summary>
	/// type 0 revives for 150 gold, type 1 requests a revive ad through openGuanggao(0), and type 2
	/// revives without charge or save. Any other type does nothing.
	/// </summary>
	public void fuhuo(int type)
	{
		if (type == 0)
		{
			// With less than 150 gold a tip shows instead, and the gold shop opens after 0.5 s.
			if (GameData.gold >= 150)
			{
				Music.Instance().playSound("sd_anjian");
				Gold.Instance.setGold(-150);
				StageManager.Instant.OriginPointInit();
				// Saving right after the charge writes the 150-gold deduction in the same step.
				SaveData.save();
				fuhuoPlane.SetActive(false);
				Music.Instance().playMusic("bg_menu");
                TalkingDataControl.OnEvent(6);
				return;
			}else{
				MyTips.Instance.openTips("金币不足");
				this.Invoke("openGold",0.5f);
				return;
			}
		}
        else if (type == 1)
        {
			Music.Instance().playSound("sd_anjian");
            
			GameData.Instance.openGuanggao(0);
            TalkingDataControl.OnEvent(7);
			return;
		}
        else if (type == 2)
        {
			StageManager.Instant.OriginPointInit();
			fuhuoPlane.SetActive(false);
			Music.Instance().playMusic("bg_menu");
            TalkingDataControl.OnEvent(8);
		}
	}
	//打开金币界面
	void openGold()
	{
		openShop(0);
	}
	/// <summary>
	/// Restart: resets the player to the fixed point and hides every end-of-run dialog, whichever
	/// one is open.
	/// </summary>
	public void chonglai()
	{
		Music.Instance().playSound("sd_game");
		StageManager.Instant.FixedPointInit();
		shibaiPlane.SetActive(false);
		pojiluPlane.SetActive(false);
		fuhuoPlane.SetActive(false);
		zaixianjiangliPlane.SetActive(false);
		shuangbeijiangliPlane.SetActive(false);
	}
	//游戏结束
	public void gameOver()
	{
        // Each death shows one main dialog, chosen by the checks below in this order.
        TalkingDataControl.OnEvent(4);
        //死亡弹出复活界面
        GameData.siwangcishu++;
        if (GameData.siwangcishu >= GameData.Instance.lianxusiwang || StageManager.Instant.realLength >= 100)
        {
            GameData.siwangcishu = 0;
            fuhuoPlane.SetActive(true);
            Music.Instance().playMusic("sd_fh");
            TalkingDataControl.OnEvent(5);
            // The online reward dialog can open on top of the revive dialog once play-time seconds
            // reach the current tier's minutes × 60.
            if (SaveData.miao >= GameData.Instance.zaixianjiangli[GameData.zaixianjiangliID]*60)
            {
                openZaixianjiangli();
            }
            return;
        }
        //死亡达到上线奖励时长界面
		if (SaveData.miao >= GameData.Instance.zaixianjiangli[GameData.zaixianjiangliID]*60)
		{
            openZaixianjiangli();
            return;
        }
        //广告强制开关强制开启，广告是否可以打开，死亡弹出失败界面
        if (GameData.kaiguan_qiangzhiguanggao == 1 && GameData.guanggao == 1)
        {
            if (SaveData.kanguanggaoMiao >= GameData.Instance.weikanguanggao * 60)
            {
                SaveData.kanguanggaoMiao = 0;
                TalkingDataControl.OnEvent(13);
                GameData.Instance.openGuanggao(-1);
            }
            else
            {
                if (shoujijinbi >= GameData.Instance.shoujijinbi)
                {
                    //打开双倍奖励界面
                    openShuangbeijiangli();
                    return;
                }
                else
                {
                    shibaiPlane.SetActive(true);
                    zaixianjiangliTime.text = (GameData.Instance.zaixianjiangli[GameData.zaixianjiangliID] * 60 - SaveData.miao).ToString();
                    return;
                }
            }
            return;
        }
        else if(shoujijinbi >= GameData.Instance.shoujijinbi && GameData.guanggao==1)
        {
            //打开双倍奖励界面
            openShuangbeijiangli();
			return;
		}
		
		//结算界面开启
		shibaiPlane.SetActive(true);
		// Seconds left until the next online reward, always positive here because reaching the
		// threshold took an earlier branch; a 5-minute tier with miao 120 shows 180.
		zaixianjiangliTime.text = (GameData.Instance.zaixianjiangli[GameData.zaixianjiangliID]*60 - SaveData.miao).ToString ();
	}


	//关闭复活界面
	public void closeFuhuo()
	{
		Music.Instance().playSound("sd_anjian");
		Music.Instance().playMusic("bg_menu");
		fuhuoPlane.SetActive (false);
		
		//结算界面开启
		shibaiPlane.SetActive(true);
		zaixianjiangliTime.text = (GameData.Instance.zaixianjiangli[GameData.zaixianjiangliID]*60 - SaveData.miao).ToString ();
	}
	//打开在线奖励界面
	public void openZaixianjiangli()
	{
        TalkingDataControl.OnEvent(14);
		zaixianjiangliPlane.SetActive (true);
	}
	//关闭在线奖励界面
	public void closeZaixianjiangli(int type)
	{
		if (type == 0)
		{
			Music.Instance().playSound("sd_zaixian");
            TalkingDataControl.OnEvent(15);
			SaveData.miao=0;
			// The tier index stops at the last entry, so after the final tier each claim waits for
			// that same interval again.
			if(GameData.zaixianjiangliID<GameData.Instance.zaixianjiangli.Length-1)
			{
				GameData.zaixianjiangliID++;
			}
			Gold.Instance.setGold(150);
			MyTips.Instance.openTips("金币+" + 150);
			zaixianjiangliPlane.SetActive (false);
			// The failure dialog opens only if the revive dialog is not showing, since gameOver
			// can open both.
			if (!fuhuoPlane.activeSelf)
				shibaiPlane.SetActive(true);
			// miao was just zeroed, so this shows the full next interval, e.g. 600 for a 10-minute
			// tier.
			zaixianjiangliTime.text = (GameData.Instance.zaixianjiangli[GameData.zaixianjiangliID]*60 - SaveData.miao).ToString ();
			// A coin sprite flies from (0, 0) to (92, 330) over 0.8 s, and dianjipiaojinbiEnd
			// hides it.
			zaixianjiangliPiaojinbi.SetActive(true);
			zaixianjiangliPiaojinbi.GetComponent<RectTransform>().anchoredPosition=new Vector2(0,0);
			zaixianjiangliPiaojinbi.GetComponent<RectTransform>().DOAnchorPos(new Vector2(92, 330), .8f).OnComplete(dianjipiaojinbiEnd);
            return;
        }
		if(type==1)
		{
			Music.Instance().playSound("sd_anjian");
            TalkingDataControl.OnEvent(16);
			GameData.Instance.openGuanggao (1);
			return;
		}
		if (type == 2)
		{
			Music.Instance().playSound("sd_anjian");
			zaixianjiangliPlane.SetActive (false);
			if(!fuhuoPlane.activeSelf)
				shibaiPlane.SetActive(true);
			zaixianjiangliTime.text = (GameData.Instance.zaixianjiangli[GameData.zaixianjiangliID]*60 - SaveData.miao).ToString ();
		}//跳过
		if (type == 3)
		{
			Music.Instance().playSound("sd_zaixian");
            TalkingDataControl.OnEvent(17);
            SaveData.miao=0;
			if(GameData.zaixianjiangliID<GameData.Instance.zaixianjiangli.Length-1)
			{
				GameData.zaixianjiangliID++;
			}
			Gold.Instance.setGold(300);
			MyTips.Instance.openTips("金币+" + 300);
			zaixianjiangliPlane.SetActive (false);
			if(!fuhuoPlane.activeSelf)
				shibaiPlane.SetActive(true);
			zaixianjiangliTime.text = (GameData.Instance.zaixianjiangli[GameData.zaixianjiangliID]*60 - SaveData.miao).ToString ();
			zaixianjiangliPiaojinbi.SetActive(true);
			zaixianjiangliPiaojinbi.GetComponent<RectTransform>().anchoredPosition=new Vector2(0,0);
			zaixianjiangliPiaojinbi.GetComponent<RectTransform>().DOAnchorPos(new Vector2(92, 330), .8f).OnComplete(dianjipiaojinbiEnd);
		}
    }
	//打开双倍奖励界面
	public void openShuangbeijiangli()
	{
		// Shows the collected gold and its double, e.g. 40 and 80.
		shuangbeijiangliPlane.SetActive (true);
		shoujijinbiText.text = shoujijinbi.ToString ();
		shoujijinbix2Text.text = (shoujijinbi*2).ToString ();
        TalkingDataControl.OnEvent(9);
    }
	//关闭双倍奖励界面
	public void closeShuangbeijiangli(int type)
	{
		if (type == 0)
		{
			Music.Instance().playSound("sd_anjian");
            TalkingDataControl.OnEvent(11);
			GameData.Instance.openGuanggao(2);
            return;
		}
		if (type == 1)
		{
			Music.Instance().playSound("sd_zaixian");
			shoujijinbi = 0;
            TalkingDataControl.OnEvent(10);
            Gold.Instance.setGold(shoujijinbi);
			shuangbeijiangliPlane.SetActive (false);
			shibaiPlane.SetActive(true);
			zaixianjiangliTime.text = (GameData.Instance.zaixianjiangli[GameData.zaixianjiangliID]*60 - SaveData.miao).ToString ();
			
			shuangbeijiangliPiaojinbi1.SetActive(true);
			shuangbeijiangliPiaojinbi1.GetComponent<RectTransform>().anchoredPosition=new Vector2(0,0);
			shuangbeijiangliPiaojinbi1.GetComponent<RectTransform>().DOAnchorPos(new Vector2(200, 333), .8f).OnComplete(dianjipiaojinbiEnd);
			return;
		}
		if (type == 2)
		{
			Music.Instance().playSound("sd_zaixian");
            TalkingDataControl.OnEvent(12);
            // Gold is credited and announced before shoujijinbi is cleared, so 40 collected gives
            // 80.
            Gold.Instance.setGold(shoujijinbi * 2); 
			MyTips.Instance.openTips("金币+" + shoujijinbi * 2);
			shoujijinbi = 0;
			shuangbeijiangliPlane.SetActive (false);
			shibaiPlane.SetActive(true);
			zaixianjiangliTime.text = (GameData.Instance.zaixianjiangli[GameData.zaixianjiangliID]*60 - SaveData.miao).ToString ();
			
			shuangbeijiangliPiaojinbi2.SetActive(true);
			shuangbeijiangliPiaojinbi2.GetComponent<RectTransform>().anchoredPosition=new Vector2(0,0);
			shuangbeijiangliPiaojinbi2.GetComponent<RectTransform>().DOAnchorPos(new Vector2(-29, 333), .8f).OnComplete(dianjipiaojinbiEnd);
		}
	}
	//金币飞完
	private void dianjipiaojinbiEnd(){
		zaixianjiangliPiaojinbi.SetActive(false);
		shuangbeijiangliPiaojinbi1.SetActive(false);
		shuangbeijiangliPiaojinbi2.SetActive(false);
	}
	//打开英雄解锁界面
	public void openHeroJiesuo(int id)
	{
        // Hero 1 goes to the free unlock dialog and moves the shop-role guide step from 1 to 2.
        // Other ids fill the paid dialog from heroObj's row: Pricetype 0 shows jiesuoGold and a
        // plain price; any other value shows jiesuoRMB with 元 appended.
        if (id == 1)
        {
            if (GameData.step400ShowShopRole == 1)
            {
                GameData.step400ShowShopRole = 2;
            }
            openMianfeiJiesuo(id);
            return;
        }
		heroID = id;
		jiesuoIconImage.sprite = jiesuoIconSprite [id];
		jiesuoInfoImage.sprite = jiesuoInfoSprite [id];
		heroJiesuoPlane.SetActive (true);

		if (GameData.Instance.heroObj.dataArray[id].Pricetype == 0)
		{
			jiesuoGold.SetActive(true);
			jiesuoRMB.SetActive(false);
		}else{
			jiesuoGold.SetActive(false);
			jiesuoRMB.SetActive(true);
		}

		if (GameData.Instance.heroObj.dataArray[id].Pricetype == 0)
		{
			jiesuoPrice.text = GameData.Instance.heroObj.dataArray[id].Price.ToString();
		}else{
			jiesuoPrice.text = GameData.Instance.heroObj.dataArray[id].Price.ToString()+"元";
		}
	}
	//关闭英雄解锁界面
	public void closeHeroJiesuo()
	{
		heroJiesuoPlane.SetActive (false);
	}

    //打开免费英雄解锁界面
    public void openMianfeiJiesuo(int id)
    {
        heroID = id;
        jiesuoIconImage.sprite = jiesuoIconSprite[id];
        jiesuoInfoImage.sprite = jiesuoInfoSprite[id];
        mianfeiJiesuoPlane.SetActive(true);
    }
    //关闭免费英雄解锁界面
    public void closeMianfeiJiesuo(int type)
    {
        // type 0 declines and resumes the death flow through gameOver if the player is dead. type
        // 1 equips hero 1, removes its shop figure from the stage, and restarts if the player is
        // dead. The dialog closes for any type.
        if (type == 0)
        {
			if (MyPlayer.myPlayer.is_death)
			{
				gameOver();
			}
        }else if (type == 1)
        {
            GameData.heroID = 1;
            MyPlayer.myPlayer.SetSkin(1);
            StageManager.Instant.RemoveShopRole(1);
			if (MyPlayer.myPlayer.is_death)
			{
				chonglai();
			}
		}
        mianfeiJiesuoPlane.SetActive(false);
    }
	/**
	 * 打开关卡解锁界面
	 */
	public void openLevelJiesuo()
	{
		// Marks the current level as unlocked and saves at once, before the player picks either
		// button.
		levelID = GameData.levelID;
		//当前场景变为解锁场景
		GameData.UnLockNewScene[levelID] = 1;
		levelJiesuoIconImage.sprite = levelJiesuoIconSprite [levelID];
		levelJiesuoPlane.SetActive(true);
		SaveData.save();

	}
	/**
	 * 关闭关卡解锁界面
	 * type 0关闭界面，1进入大厅
	 */
	public void closeLevelJiesuo(int type)
	{
		if (type == 0)
		{
			levelJiesuoPlane.SetActive (false);
		}else if (type == 1)
		{
			// Continuing loads the next level: levelID 2 sets GameData.levelID to 3 and loads
			// "Level0_3".
			GameData.levelID = levelID + 1;
			LoadLevel.loadNewLevel ("Level0_" + GameData.levelID);
		}
		levelJiesuoPlane.SetActive(false);
	}
	//解锁当前英雄
	public void buyHero()
	{
		Music.Instance().playSound("sd_anjian");
		GameData.Instance.buyHero(heroID);
	}
    /// <summary>
    /// Set when a press lands on a shop figure (StageManager.Update_Mouse returns true), so that
    /// press and its release skip the fly and drop controls.
    /// </summary>
    bool isTouchShopRole = false;
	public void PointerDown()
    {
        if (StageManager.Instant.Update_Mouse())
        {
            isTouchShopRole = true;
        }
        if (isTouchShopRole) return;
        MyPlayer.myPlayer.BBJFly();
    }
    public void PointerUp()
    {
        // Consumes the flag on release, so the next press is checked afresh.
        if (isTouchShopRole)
        {
            isTouchShopRole = false;
            return;
        }
        MyPlayer.myPlayer.BBJDown();
    }
	//打开商店
	public void openShop(int id)
	{
		Music.Instance().playSound("sd_anjian");
		// Only ids 0 and 1 open a shop page; any other id just plays the click sound.
		switch (id)
		{
		case 0:
			Shop.Instance.openShop(0);
			break;
		case 1:
			Shop.Instance.openShop(1);
			break;
		}
	}

    #endregion
}
