/*
 * Drives the lobby: the three-map carousel and its arrows, the hero skin browser, the sound
 * toggles, the collection reward and the start button. The left and right buttons have two modes.
 * While `level` is active they move between maps by tweening levelObj with DOTween and recoloring
 * the camera background. Otherwise they step pifuID through skins via RoleSkinCtro and HeroScript.
 * init copies GameData.heroID and levelID into local selections. startGame writes them back only
 * after the hero and map unlock checks pass, and startGame1 then saves.
 */
using UnityEngine;
using DG.Tweening;
using System;
using UnityEngine.UI;


public class LobbyHUDControl : MonoBehaviour
{
    private static LobbyHUDControl _instance;
    public static LobbyHUDControl Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new LobbyHUDControl();
            }
            return _instance;
        }
    }
    //摄像机和父节点
    public Transform parent;
    public System.Random rand;

    //地图逻辑变量
    private float[] mapX = { 0f, 1.92f, 7.25f };
    /// <summary>
    /// Carousel layout: for a selected map k, each levelObj[i] moves to mapX1[i] - mapX1[k] +
    /// mapX[k], which puts map k at mapX[k]. For example, k = 1 gives x = -56.98, 1.92 and 58.12.
    /// For k = 0 this reduces to mapX1[i], because both first entries are 0.
    /// </summary>
    private float[] mapX1 = { 0f, 58.9f, 115.1f };

    public static bool shop;
    public Sprite[] mapNameSprite;
    public Sprite[] shoujiSprite;
    public Sprite[] jiesuoMapSprite;
    public Camera camera3d;
    public GameObject level;
    public GameObject bottomPanel;
    public GameObject shezhiPanel;
    public GameObject pifuPanel;
    public GameObject kaishi;
    public GameObject jiesuo;
    public GameObject jiesuohaixu;
    public GameObject[] levelObj;
    public Image mapName;
    public Text mapJiesuoNum;
    public Image mapJiesuoImage;
    public Image shoujiImage;
    public Text shoujiText;
    public GameObject[] pifuObj;
    public int levelID;
    private int pifuID;
    public GameObject[] levelJiantou;
    public GameObject[] heroJiantou;

    /// <summary> 背景颜色Rgb值 </summary>
    private float[] rgb1 = { 169, 241, 255 };
    /// <summary>
    /// Per-map background channels on a 0–255 scale. The arrays are float, so dividing by 255 gives
    /// fractions; for example, 128 becomes about 0.502.
    /// </summary>
    private float[] rgb2 = { 128, 197, 255 };
    private float[] rgb3 = { 133, 255, 235 };
    public ParticleSystem dianjitexiao;
    public GameObject dianjipiaojinbi;
    public ParticleSystem heroJiesuo;
    public GameObject yinyueOn;
    public GameObject yinyueOff;
    public GameObject yinxiaoOn;
    public GameObject yinxiaoOff;
    /// <summary>
    /// Set on button press, and cleared by every release handler and by moveStop.
    /// </summary>
    public bool buttonMove;
    public void Awake()
    {

        _instance = this;
    }


    // Use this for initialization
    void Start()
    {
        init();
    }


    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Menu music starts only if StartHUDControl.musicOpen is still false, so returning to the
    /// lobby does not restart it. Exactly one icon of each on/off pair is shown. The left map arrow
    /// is hidden at map 0 and the right one at map 2. If the static shop flag is set, it is cleared
    /// and the skin panel opens straight away.
    /// </summary>
    private void init()
    {
        if (StartHUDControl.musicOpen == false)
        {
            StartHUDControl.musicOpen = true;
            Music.Instance().playMusic("bg_menu");
        }
        // These stay local selections until startGame copies them back to GameData.
        pifuID = GameData.heroID;
        levelID = GameData.levelID;
        level.SetActive(true);
        yinyueOn.SetActive(false);
        yinyueOff.SetActive(false);
        yinxiaoOn.SetActive(false);
        yinxiaoOff.SetActive(false);
        if (GameData.yinyue > 0)
        {
            yinyueOn.SetActive(true);
        }
        else
        {
            yinyueOff.SetActive(true);
        }
        if (GameData.yinxiao > 0)
        {
            yinxiaoOn.SetActive(true);
        }
        else
        {
            yinxiaoOff.SetActive(true);
        }
        if (levelID == 0)
        {
            levelJiantou[0].SetActive(false);
        }
        else if (levelID == 2)
        {
            levelJiantou[1].SetActive(false);
        }
        rand = new System.Random();
        moveStop();
        RoleSkinCtro.Instance.ChangeRoleSkin(pifuID);
        uiCome();
        setShoujiNum();
        if (shop)
        {
            shop = false;
            openPifu();
        }
    }

    private void uiCome()
    {
        LoadObj.Instance.load();
    }

    private void uiOut()
    {
    }

    public void openShezhi()
    {
        Music.Instance().playSound("sd_anjian");
        shezhiPanel.SetActive(true);
    }

    public void closeShezhi()
    {
        Music.Instance().playSound("sd_anjian");
        shezhiPanel.SetActive(false);
    }

    public void openPifu()
    {
        Music.Instance().playSound("sd_anjian");
        // Tweens the camera over 1 s to the skin view, and hides the map UI so the arrow buttons
        // switch to skin mode. closePifu tweens it back.
        camera3d.transform.DOMove(new Vector3(0, 1.4f, 16), 1);
        bottomPanel.SetActive(false);
        pifuPanel.SetActive(true);
        level.SetActive(false);
        HeroScript.Instance.showUpDataHero(pifuID);
        TalkingDataControl.OnEvent(1);
        heroJiantou[0].SetActive(true);
        heroJiantou[1].SetActive(true);
        // Hides the left arrow on the first skin and the right arrow on the last (pifuObj.Length -
        // 1).
        if (pifuID == 0)
        {
            heroJiantou[0].SetActive(false);
        }
        else if (pifuID == pifuObj.Length - 1)
        {
            heroJiantou[1].SetActive(false);
        }
    }

    public void closePifu()
    {
        Music.Instance().playSound("sd_anjian");
        camera3d.transform.DOMove(new Vector3(0, 6.8f, 2.5f), 1);
        bottomPanel.SetActive(true);
        pifuPanel.SetActive(false);
        level.SetActive(true);
    }

    /// <summary>
    /// For maps above 0, the remaining distance is the previous map's required Num minus its best
    /// distance in levelMi. For example, Num 1500 with 900 run shows 600 and the unlock panel. At
    /// 1500 or more, the remaining value is below 1 and the start button shows. Map 0 always shows
    /// start. startGame separately checks UnLockNewScene.
    /// </summary>
    private void setShoujiNum()
    {
        mapName.sprite = mapNameSprite[levelID];
        int remainingMi = 0;
        if (levelID > 0)
        {
            remainingMi = GameData.Instance.levelObj.dataArray[levelID - 1].Num - GameData.levelMi[levelID - 1];
        }
        shoujiImage.sprite = shoujiSprite[levelID];
        shoujiText.text = GameData.shoujiNum[levelID] + "/" + GameData.shoujiNumMax[levelID];
        if (levelID < 1 || remainingMi < 1)
        {
            kaishi.SetActive(true);
            jiesuo.SetActive(false);
            jiesuohaixu.SetActive(false);
        }
        else
        {
            mapJiesuoNum.text = remainingMi.ToString();
            kaishi.SetActive(false);
            jiesuo.SetActive(true);
            mapJiesuoImage.sprite = jiesuoMapSprite[levelID - 1];
            jiesuohaixu.SetActive(true);
        }
    }

    public void moveLeftDown()
    {
        buttonMove = true;
    }

    /// <summary>
    /// In map mode, the carousel first tweens to the layout one map to the left, then levelID
    /// drops, the arrows and background are reset for the new map, and setShoujiNum refreshes the
    /// panel. At map 0 nothing moves. In skin mode, the previous skin is shown and pifuID drops,
    /// but not below 0.
    /// </summary>
    public void moveLeftUp()
    {
        if (level.activeSelf)
        {
            if (levelID > 0)
            {
                if (levelID == 2)
                {
                    for (int i = 0; i < levelObj.Length; i++)
                    {
                        levelObj[i].transform.DOMoveX((mapX1[i] - mapX1[1] + mapX[1]), 0.5f).SetEase(Ease.InOutCubic);
                    }
                }
                else if (levelID == 1)
                {
                    for (int i = 0; i < levelObj.Length; i++)
                    {
                        levelObj[i].transform.DOMoveX((mapX1[i] - mapX1[0] + mapX[0]), 0.5f).SetEase(Ease.InOutCubic);
                    }
                }
                if (levelID > 0)
                {
                    Music.Instance().playSound("sd_qiehuan");
                    levelID--;
                    levelJiantou[0].SetActive(true);
                    levelJiantou[1].SetActive(true);
                    switch (levelID)
                    {
                        case 0:
                            levelJiantou[0].SetActive(false);
                            camera3d.backgroundColor = new Color(rgb1[0] / 255, rgb1[1] / 255, rgb1[2] / 255, 1);
                            break;
                        case 1:
                            camera3d.backgroundColor = new Color(rgb2[0] / 255, rgb2[1] / 255, rgb2[2] / 255, 1);
                            break;
                        case 2:
                            levelJiantou[1].SetActive(false);
                            camera3d.backgroundColor = new Color(rgb3[0] / 255, rgb3[1] / 255, rgb3[2] / 255, 1);
                            break;
                    }
                    setShoujiNum();
                }
            }
        }
        else
        {
            if (pifuID > 0)
            {
                RoleSkinCtro.Instance.LastRoleSkin();
                Music.Instance().playSound("sd_qiehuan");
                pifuID--;
                heroJiantou[0].SetActive(true);
                heroJiantou[1].SetActive(true);
                if (pifuID == 0)
                {
                    heroJiantou[0].SetActive(false);
                }
                else if (pifuID == pifuObj.Length - 1)
                {
                    heroJiantou[1].SetActive(false);
                }
                HeroScript.Instance.showUpDataHero(pifuID);
            }
        }
        buttonMove = false;
    }
    public void moveRightDown()
    {
        buttonMove = true;
    }

    /// <summary>
    /// The tween to the next layout happens before the bound check, so at map 2 no tween runs and
    /// levelID stays the same. levelID goes up only while it is below levelObj.Length - 1. Skin
    /// mode advances up to the last index of pifuObj.
    /// </summary>
    public void moveRightUp()
    {
        if (level.activeSelf)
        {
            if (levelID == 0)
            {
                for (int i = 0; i < levelObj.Length; i++)
                {
                    levelObj[i].transform.DOMoveX((mapX1[i] - mapX1[1] + mapX[1]), 0.5f).SetEase(Ease.InOutCubic);
                }
            }
            else if (levelID == 1)
            {
                for (int i = 0; i < levelObj.Length; i++)
                {
                    levelObj[i].transform.DOMoveX((mapX1[i] - mapX1[2] + mapX[2]), 0.5f).SetEase(Ease.InOutCubic);
                }
            }
            if (levelID < levelObj.Length - 1)
            {
                Music.Instance().playSound("sd_qiehuan");
                levelID++;
                levelJiantou[0].SetActive(true);
                levelJiantou[1].SetActive(true);
                switch (levelID)
                {
                    case 0:
                        levelJiantou[0].SetActive(false);
                        camera3d.backgroundColor = new Color(rgb1[0] / 255, rgb1[1] / 255, rgb1[2] / 255, 1);
                        break;
                    case 1:
                        camera3d.backgroundColor = new Color(rgb2[0] / 255, rgb2[1] / 255, rgb2[2] / 255, 1);
                        break;
                    case 2:
                        levelJiantou[1].SetActive(false);
                        camera3d.backgroundColor = new Color(rgb3[0] / 255, rgb3[1] / 255, rgb3[2] / 255, 1);
                        break;
                }
                setShoujiNum();
            }

        }
        else
        {
            if (pifuID < pifuObj.Length - 1)
            {
                RoleSkinCtro.Instance.NextRoleSkin();
                Music.Instance().playSound("sd_qiehuan");
                pifuID++;
                heroJiantou[0].SetActive(true);
                heroJiantou[1].SetActive(true);
                if (pifuID == 0)
                {
                    heroJiantou[0].SetActive(false);
                }
                else if (pifuID == pifuObj.Length - 1)
                {
                    heroJiantou[1].SetActive(false);
                }
                HeroScript.Instance.showUpDataHero(pifuID);
            }
        }
        buttonMove = false;
    }

    /// <summary>
    /// Tweens the carousel over 0.5 s to the layout for the current levelID. It is used by init,
    /// and does nothing to the maps in skin mode.
    /// </summary>
    public void moveStop()
    {
        if (level.activeSelf)
        {
            if (levelID == 0)
            {
                for (int i = 0; i < levelObj.Length; i++)
                {
                    levelObj[i].transform.DOMoveX((mapX1[i]), 0.5f).SetEase(Ease.InOutCubic);
                }
            }
            else if (levelID == 1)
            {
                for (int i = 0; i < levelObj.Length; i++)
                {
                    levelObj[i].transform.DOMoveX((mapX1[i] - mapX1[1] + mapX[1]), 0.5f).SetEase(Ease.InOutCubic);
                }
            }
            else if (levelID == 2)
            {
                for (int i = 0; i < levelObj.Length; i++)
                {
                    levelObj[i].transform.DOMoveX((mapX1[i] - mapX1[2] + mapX[2]), 0.5f).SetEase(Ease.InOutCubic);
                }
            }
        }
        buttonMove = false;
    }

    public void jiesuoMap()
    {
        Music.Instance().playSound("sd_anjian");
        MyTips.Instance.openTips("场景未解锁");
    }

    public void buyPifu()
    {
        Music.Instance().playSound("sd_anjian");
        HeroScript.Instance.buyHero(pifuID);
    }

    /// <summary>
    /// The reward is paid only when the count has reached its maximum. The maximum is subtracted
    /// rather than the count being cleared, so any surplus carries over; for example, 13/10 becomes
    /// 3/10. A coin icon flies from (0,0) to (99,172) over 0.8 s and is hidden on completion, and
    /// shoujiJiangli gold is added.
    /// </summary>
    public void shoujiJiangli()
    {
        if (GameData.shoujiNum[levelID] >= GameData.shoujiNumMax[levelID])
        {
            Music.Instance().playSound("sd_shouji");
            GameData.shoujiNum[levelID] -= GameData.shoujiNumMax[levelID];
            setShoujiNum();
            dianjitexiao.Play();
            dianjipiaojinbi.SetActive(true);
            dianjipiaojinbi.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
            dianjipiaojinbi.GetComponent<RectTransform>().DOAnchorPos(new Vector2(99, 172), 0.8f).OnComplete(dianjipiaojinbiEnd);
            Gold.Instance.setGold(GameData.shoujiJiangli[levelID]);
            MyTips.Instance.openTips("金币+" + GameData.shoujiJiangli[levelID]);
        }
        else
        {
            Music.Instance().playSound("sd_anjian");
            MyTips.Instance.openTips("数量不足");
        }
    }

    private void dianjipiaojinbiEnd()
    {
        dianjipiaojinbi.SetActive(false);
    }

    /// <summary>
    /// Toggles through GameData, then syncs the on/off icons to the new value.
    /// </summary>
    public void setYinyue()
    {
        GameData.setYinyue();
        if (GameData.yinyue > 0)
        {
            yinyueOn.SetActive(true);
            yinyueOff.SetActive(false);
        }
        else
        {
            yinyueOn.SetActive(false);
            yinyueOff.SetActive(true);
        }
    }

    public void setYinxiao()
    {
        GameData.setYinxiao();
        if (GameData.yinxiao > 0)
        {
            yinxiaoOn.SetActive(true);
            yinxiaoOff.SetActive(false);
        }
        else
        {
            yinxiaoOn.SetActive(false);
            yinxiaoOff.SetActive(true);
        }
    }

    /// <summary>
    /// Ids 0 and 1 open the matching shop tab. Any other id only plays the sound.
    /// </summary>
    public void openShop(int id)
    {
        Music.Instance().playSound("sd_anjian");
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

    public void openLibao(int id)
    {
    }

    /// <summary>
    /// The selected hero must be unlocked, or the skin panel opens. A map above 0 needs
    /// UnLockNewScene for the map before it, or a tip shows and the skin panel closes. Only then
    /// are the selections committed. Maps 1 and 2 send events 2 and 3. startGame1 runs 0.1 s later
    /// through Invoke by name, so renaming it breaks the call.
    /// </summary>
    public void startGame()
    {
        Music.Instance().playSound("sd_game");
        if (GameData.pifu[pifuID] < 1) {
            MyTips.Instance.openTips("该角色未解锁");
            openPifu();
            return;
        }
        if (levelID > 0 && GameData.UnLockNewScene[levelID - 1] < 1) {
            jiesuoMap();
            closePifu();
            return;
        }
        GameData.heroID=pifuID;
        GameData.levelID = levelID;
        if (levelID == 1)
        {
            TalkingDataControl.OnEvent(2);
        }
        else if (levelID == 2)
        {
            TalkingDataControl.OnEvent(3);
        }
        Invoke("startGame1", 0.1f);
    }

    //启动游戏
    private void startGame1()
    {
        // Any guide progress below 3 is reset to 0. The guide level loads only when
        // FrameworkInit.Instance.isShowGuide is true and progress is 0. Otherwise the scene name
        // is built from levelID, for example "Level0_2". The death count is reset and saved before
        // the scene changes.
        if(GameData.guideProgress<3){
            GameData.guideProgress=0;
        }
        if (FrameworkInit.Instance.isShowGuide && GameData.guideProgress==0)
        {
            LoadLevel.loadLevel("Level_0_00");
        }
        else
        {
            LoadLevel.loadNewLevel("Level0_"+GameData.levelID);
        }
        GameData.siwangcishu=0;
        SaveData.save();
    }
    /// <summary>
    /// Loads the StartHUD scene by its enum name.
    /// </summary>
    public void back()
    {
        LoadLevel.loadNewLevel(LoadLevel.SceneName.StartHUD.ToString());
    }
}
