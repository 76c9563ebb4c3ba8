/*
 * Drives the example's menu scenes as a player would, through the base test's launch, type
 * (clicks, keys, drags) and run (engine clock), and checks scene objects, GameData, PlayerPrefs
 * and the Debug output. Each test gets its own log: the constructor hooks Debug.printed into it
 * and Dispose unhooks it, so assertions on log lines see only what happened during that test.
 * enterLobby and toMap are the two starting points: the lobby reached from the start screen, and
 * the map screen loaded straight after launch. Billing goes unpaid unless a test sets
 * AndroidJavaObject.billingPays, and the ad stub reports Finished one second after Show.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The menus through the example's scenes: start screen, lobby, map screen, shop, sound, save, ads.</summary>
public class MenuTests : ExampleTest, IDisposable
{
    /// <summary>
    /// Debug lines printed during this test, in order; many assertions match exact lines such as
    /// "MyTips--&gt;..." tips or "[android] ..." calls.
    /// </summary>
    readonly List<string> log = new List<string>();
    readonly Action<string> print;

    /// <summary>
    /// The delegate is kept in a field so Dispose removes the same one added here, and later tests
    /// stop writing into this list.
    /// </summary>
    public MenuTests() { print = log.Add; Debug.printed += print; }
    public void Dispose() { Debug.printed -= print; }

    /// <summary>
    /// Names of every loaded scene by index, e.g. { "StartHUD", "Start3d" } right after launch.
    /// </summary>
    static string[] scenes() => Enumerable.Range(0, SceneManager.sceneCount).Select(i => SceneManager.GetSceneAt(i).name).ToArray();

    /// <summary>Launch, then enter from the start screen as a player past the guide does.</summary>
    static LobbyHUDControl enterLobby()
    {
        launch();
        // guideProgress 1 is what sends enter to the lobby; without it the same click loads the
        // guide level Level_0_00, as StartScreenQuitDialogMoreGamesAndEnterToTheGuide checks.
        GameData.guideProgress = 1;
        type("click StartHUDControl.enter");
        // 1.5 s of engine time lets the lobby scene come up before its Instance is read.
        run(1.5f);
        return LobbyHUDControl.Instance;
    }

    /// <summary>Launch, then the map screen as the game HUD's backMap loads it.</summary>
    static void toMap()
    {
        launch();
        // Skips the lobby: MapHUD loads directly, and 0.5 s lets it and Map3d come up.
        LoadLevel.loadLevel("MapHUD");
        run(0.5f);
    }

    /// <summary>
    /// Presses one lobby arrow the given number of times, one skin (or one map, outside the skin
    /// panel) per press; e.g. moveRightUp twice from skin 0 reaches skin 2.
    /// </summary>
    static void skins(string move, int times)
    {
        for (int i = 0; i < times; i++) type("click LobbyHUDControl." + move);
    }

    [Fact]
    public void LaunchGoesFromTheSplashThroughLoadingToTheStartScreen()
    {
        SceneManager.LoadScene("Splash");
        // After 1 s the splash's loading object is still shown; 5 s later it is hidden and
        // StartHUD with Start3d are the loaded scenes.
        run(1);
        Assert.True(GameStartLaunch.instance.obj.activeSelf);
        run(5);
        Assert.False(GameStartLaunch.instance.obj.activeSelf);
        Assert.Equal(new[] { "StartHUD", "Start3d" }, scenes());
        Assert.Equal(Application.persistentDataPath + "/", FrameworkInit.downPath);
        // PlayerPrefs start empty, so SaveData reads all zeros; the filter keeps non-additive
        // scene loads, SaveData and Loading lines, so the whole order Splash, GameStart, save
        // read, LoadingHUD, StartHUD is checked exactly.
        Assert.Equal(new[] { "[scene] Splash", "[scene] GameStart", "SaveData-->read gold=0 diamond=0 heroID=0 levelID=0", "[scene] LoadingHUD", "Loading Scene Name: StartHUD", "[scene] StartHUD" },
            log.Where(l => l.StartsWith("[scene] ") && !l.EndsWith("(additive)") || l.StartsWith("SaveData-->") || l.StartsWith("Loading Scene")));
    }

    [Fact]
    public void StartScreenQuitDialogMoreGamesAndEnterToTheGuide()
    {
        launch();
        TuichuScript tuichu = TuichuScript.Instance;
        // Escape opens the quit dialog; closing through the continue button is checked only after
        // 0.4 s of engine time.
        type("key Escape");
        Assert.True(tuichu.tuichuPanel.activeSelf);
        type("click TuichuScript.ClickJixuyouxiButton");
        run(0.4f);
        Assert.False(tuichu.tuichuPanel.activeSelf);
        // More games is only an Android call, which the Android stub logs.
        type("click StartHUDControl.openGengduoyouxi");
        Assert.Contains("[android] currentActivity.moreGame()", log);
        type("click TuichuScript.ClickTuichuButton");
        Assert.True(Engine.quit);
        Assert.Contains("TalkingDataGA.OnEnd", log);   // quitting destroys every object: SdkControl ends TalkingData
        Engine.quit = false;
        launch();
        // No guideProgress set this time, so enter goes to the guide level rather than the lobby.
        type("click StartHUDControl.enter");
        Assert.Contains("LoadLevel-->loadLevel: Level_0_00", log);
    }

    [Fact]
    public void LobbyMapsTurnByButtonAndByDrag()
    {
        LobbyHUDControl lobby = enterLobby();
        // Map 0 starts with none of 10 collected, and the left arrow is hidden on the first map.
        Assert.Equal("0/10", lobby.shoujiText.text);
        Assert.False(lobby.levelJiantou[0].activeSelf);
        type("click LobbyHUDControl.moveRightUp");
        run(0.6f);
        Assert.Equal(1, lobby.levelID);
        // One press shifts the map strip by 1.92 in x from -58.9 and switches background colour,
        // map-name sprite and unlock cost; map 1 needs 1500, so the unlock button shows instead of
        // start.
        Assert.Equal(-58.9f + 1.92f, lobby.levelObj[0].transform.position.x, 3);
        Assert.Equal(new Color(128 / 255f, 197 / 255f, 1, 1), lobby.camera3d.backgroundColor);
        Assert.Equal("mapName1", lobby.mapName.sprite.name);
        Assert.Equal("1500", lobby.mapJiesuoNum.text);
        Assert.True(lobby.jiesuo.activeSelf && !lobby.kaishi.activeSelf);
        // A drag of -200 turns one map right and +200 one map left; on map 2 the right arrow is
        // hidden.
        type("drag Move -200");
        Assert.Equal(2, lobby.levelID);
        Assert.False(lobby.levelJiantou[1].activeSelf);
        type("drag Move 200");
        Assert.Equal(1, lobby.levelID);
    }

    [Fact]
    public void LobbySkinsShowEachHerosPriceLockAndSound()
    {
        LobbyHUDControl lobby = enterLobby();
        HeroScript hero = HeroScript.Instance;
        // Sound effects on, so turning a skin plays re_lc.
        GameData.yinxiao = 1;
        type("click LobbyHUDControl.openPifu");
        Assert.True(lobby.pifuPanel.activeSelf && !lobby.level.activeSelf && !lobby.heroJiantou[0].activeSelf);
        Assert.True(hero.start.activeSelf);
        // Skin 1 is locked by record (over 400), so buy replaces start.
        skins("moveRightUp", 1);
        run(0.3f);
        Assert.True(lobby.pifuObj[1].activeSelf && !lobby.pifuObj[0].activeSelf);
        Assert.Equal("记录超过400后解锁", hero.heroMijiesuo.text);
        Assert.True(hero.buy.activeSelf && !hero.start.activeSelf);
        Assert.Contains(Music.Instance().ss.GetComponents<AudioSource>(), a => a.isPlaying && a.clip.name == "re_lc");
        // Skin 3 costs 12 with buyType1 and yuan shown; back on skin 2 the price is 2000 with yuan
        // hidden.
        skins("moveRightUp", 2);
        Assert.Equal("12", hero.heroPrice.text);
        Assert.Equal("buyType1", hero.buyType.sprite.name);
        Assert.True(hero.yuan.activeSelf);
        skins("moveLeftUp", 1);
        Assert.Equal("2000", hero.heroPrice.text);
        Assert.False(hero.yuan.activeSelf);
        type("click LobbyHUDControl.closePifu");
        // closePifu needs about 1.1 s before the map view and the camera at (0, 6.8, 2.5) are
        // back.
        run(1.1f);
        Assert.True(lobby.level.activeSelf && !lobby.pifuPanel.activeSelf);
        Assert.False(hero.heroPrice.gameObject.activeInHierarchy);   // the skin price goes with its panel
        Assert.Equal(new Vector3(0, 6.8f, 2.5f), lobby.camera3d.transform.position);
    }

    [Fact]
    public void BuyingASkinPaysGoldOrOpensTheShopOrGoesToBillingUnpaid()
    {
        LobbyHUDControl lobby = enterLobby();
        GameData.gold = 2500;
        type("click LobbyHUDControl.openPifu");
        skins("moveRightUp", 2);
        // 2500 − 2000 for skin 2 leaves 500; the skin becomes the hero, its unlock effect plays
        // once, and "pifu" saves one flag per skin, nine in all.
        type("click LobbyHUDControl.buyPifu");
        Assert.Equal(500, GameData.gold);
        Assert.Equal(2, GameData.heroID);
        Assert.Equal(1, lobby.heroJiesuo.plays);
        Assert.True(HeroScript.Instance.start.activeSelf);
        Assert.Equal("1,0,1,0,0,0,0,0,0", PlayerPrefs.GetString("pifu"));

        // Skin 6 costs more than the 500 left: a tip now, and the shop opens 0.5 s later.
        skins("moveRightUp", 4);
        type("click LobbyHUDControl.buyPifu");
        Assert.Contains("MyTips-->金币不足", log);
        Assert.False(Shop.Instance.shopPlane.activeSelf);
        run(0.5f);
        Assert.True(Shop.Instance.shopPlane.activeSelf);

        // Skin 5 goes to billing as item 6; unpaid, so skins and gold stay as they were.
        skins("moveLeftUp", 1);
        type("click LobbyHUDControl.buyPifu");
        run(1);
        Assert.Contains("[android] doBillingPublicSDK(6, OnBillingPublic): not paid", log);
        Assert.Equal(new[] { 1, 0, 1, 0, 0, 0, 0, 0, 0 }, GameData.pifu);
        Assert.Equal(500, GameData.gold);
    }

    [Fact]
    public void StartingARunRefusesALockedSkinOrMapElseLoadsTheMapAndSaves()
    {
        LobbyHUDControl lobby = enterLobby();
        type("click LobbyHUDControl.openPifu");
        skins("moveRightUp", 1);
        // Skin 1 is locked, so start refuses and the skin panel stays open.
        type("click LobbyHUDControl.startGame");
        Assert.Contains("MyTips-->该角色未解锁", log);
        Assert.True(lobby.pifuPanel.activeSelf);

        skins("moveLeftUp", 1);
        type("click LobbyHUDControl.closePifu");
        // Back on skin 0, map 1 is refused while UnLockNewScene[0] is 0; entry 0 governs map 1.
        skins("moveRightUp", 1);
        type("click LobbyHUDControl.startGame");
        Assert.Contains("MyTips-->场景未解锁", log);

        // Once map 1 is unlocked, start logs the TalkingData event numbered from 1 (map 2 for
        // levelID 1), loads Level0_1 and saves levelID.
        GameData.UnLockNewScene[0] = 1;
        type("click LobbyHUDControl.startGame");
        run(0.2f);
        Assert.Contains("TalkingDataGA.OnEvent 进入地图2 id=2", log);
        Assert.Contains("LoadLevel-->loadNewLevel: Level0_1", log);
        Assert.Equal(1, PlayerPrefs.GetInt("levelID"));
    }

    [Fact]
    public void CollectionRewardNeedsAFullSet()
    {
        LobbyHUDControl lobby = enterLobby();
        type("click LobbyHUDControl.shoujiJiangli");
        Assert.Contains("MyTips-->数量不足", log);
        Assert.Equal(0, GameData.gold);

        // 12 collected against a set of 10 gives 100 gold and leaves 2, shown as "2/10"; after 1 s
        // the flying-coin effect is gone and the counter has reached 100.
        GameData.shoujiNum[0] = 12;
        type("click LobbyHUDControl.shoujiJiangli");
        Assert.Equal(100, GameData.gold);
        Assert.Equal("2/10", lobby.shoujiText.text);
        Assert.Contains("MyTips-->金币+100", log);
        Assert.True(lobby.dianjitexiao.isPlaying && lobby.dianjipiaojinbi.activeSelf);
        run(1);
        Assert.False(lobby.dianjipiaojinbi.activeSelf);
        Assert.Equal("100", Gold.Instance.text.text);
    }

    [Fact]
    public void SoundSettingsFlipTheMarksPauseTheMusicAndSave()
    {
        LobbyHUDControl lobby = enterLobby();
        AudioSource music = Music.Instance().MusicSource;
        // Music is off on a fresh save; each setYinyue flips the music, the on/off marks and the
        // saved "yinyue".
        Assert.False(music.isPlaying);
        type("click LobbyHUDControl.setYinyue");
        Assert.True(music.isPlaying && lobby.yinyueOn.activeSelf && !lobby.yinyueOff.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("yinyue"));
        type("click LobbyHUDControl.setYinyue");
        Assert.True(!music.isPlaying && lobby.yinyueOff.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("yinyue"));

        type("click LobbyHUDControl.setYinxiao");
        Assert.True(lobby.yinxiaoOn.activeSelf && !lobby.yinxiaoOff.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("yinxiao"));
        type("click LobbyHUDControl.openShezhi");
        Assert.True(lobby.shezhiPanel.activeSelf);
        Assert.Contains(Music.Instance().ss.GetComponents<AudioSource>(), a => a.isPlaying && a.clip.name == "sd_anjian");
        // PlaySoundEffect plays the clip as a one-shot on the Music object's AudioSource.
        var clip = new AudioClip();
        AudioController.PlaySoundEffect(clip);
        Assert.Contains(clip, Music.Instance().GetComponent<AudioSource>().oneShots);
    }

    [Fact]
    public void MapScreenPanelsGiftPacksCountersAndBack()
    {
        toMap();
        Assert.Equal(new[] { "MapHUD", "Map3d" }, scenes());
        // Opening map object "1" selects levelID 1 and shows its info panel, which is hidden 0.4 s
        // after CloseLevelPanel.
        UnityEngine.Object.FindObjectsOfType<OpenLevel>().First(o => o.name == "1").open();
        Assert.Equal(1, GameData.levelID);
        Assert.True(LevelScript.Instance.levelInfoPanel.activeSelf);
        type("click LevelScript.CloseLevelPanel");
        run(0.4f);
        Assert.False(LevelScript.Instance.levelInfoPanel.activeSelf);

        type("click KaiguanOpenControl.openQiandao");
        Assert.True(QiandaoScript.Instance.qiandaoPlane.activeSelf);
        type("click KaiguanOpenControl.openDaojulibao");
        // The item gift pack is refused with a tip while no items are held.
        Assert.Contains("MyTips-->道具不足", log);

        type("click MapHUDControl.openLibao 0");
        Assert.True(Libao.Instance.libaoPlane.activeSelf && Libao.Instance.libaoPlane.transform.GetChild(0).gameObject.activeSelf);
        // Pack 0 goes to billing as item 2; pack 8 is free: 100 gold, 10 diamonds, one of each of
        // the two items, and the pack panel closes.
        type("click Libao.buyLibao 0");
        Assert.Contains("[android] doBillingPublicSDK(2, OnBillingPublic): not paid", log);
        type("click Libao.buyLibao 8");
        Assert.Equal((100, 10), (GameData.gold, GameData.diamond));
        Assert.Equal(new[] { 1, 1 }, GameData.itemNum);
        Assert.Contains("MyTips-->领取成功", log);
        Assert.False(Libao.Instance.libaoPlane.activeSelf);
        type("click Libao.openGonggao");
        Assert.True(Libao.Instance.gonggaoPanel.activeSelf);
        Assert.Equal("新版本上线\n新地图已开放\n每日签到领金币", Libao.Instance.gonggaoText.text);
        run(1);
        Assert.Equal(("100", "10"), (Gold.Instance.text.text, Diamond.Instance.text.text));

        // Escape leaves the map screen for the lobby, where map 1 is still locked.
        type("click Libao.buyLibao 8");
        type("key Escape");
        Assert.Contains("LoadLevel-->loadNewLevel: LobbyHUD", log);
        run(1.5f);
        type("click LobbyHUDControl.moveRightUp");
        type("click LobbyHUDControl.startGame");
        Assert.True(MyTips.Instance.tipsObj.activeInHierarchy);   // the tip outlives the scene it was shown on
        Assert.Equal("场景未解锁", MyTips.Instance.tipsText.text);
    }

    [Fact]
    public void ShopShowsHotSalesAndSendsPurchasesAndRestoreToBilling()
    {
        enterLobby();
        Shop shop = Shop.Instance;
        type("click LobbyHUDControl.openShop 0");
        Assert.True(shop.shopPlane.activeSelf);
        // Hot-sale marks show on shop entries 1 and 3 only.
        Assert.Equal(new[] { false, true, false, true }, shop.rexiao.Select(r => r.activeSelf));
        // Gold pack 1 bills as item 1 and restore as item 9; neither pays, so gold stays 0.
        type("click Shop.buyGold 1");
        type("click Shop.Huifugoumai");
        run(1);
        Assert.Contains("[android] doBillingPublicSDK(1, OnBillingPublic): not paid", log);
        Assert.Contains("[android] doBillingPublicSDK(9, OnBillingPublic): not paid", log);
        Assert.Equal(0, GameData.gold);
        type("click Shop.closeShop 0");
        Assert.False(shop.shopPlane.activeSelf);
    }

    [Fact]
    public void WhatTheLobbyChangedIsThereAfterARelaunch()
    {
        enterLobby();
        GameData.gold = 2500;
        type("click LobbyHUDControl.openPifu");
        skins("moveRightUp", 2);
        type("click LobbyHUDControl.buyPifu");
        type("click LobbyHUDControl.setYinxiao");

        // Engine.reset and PlayerPrefs.reload start the game again from what was saved, so gold
        // 500, hero 2, skin 2 and sound effects must have been written by the lobby itself.
        Engine.reset();
        PlayerPrefs.reload();
        LobbyHUDControl lobby = enterLobby();
        Assert.Equal((500, 2, 1, 1), (GameData.gold, GameData.heroID, GameData.pifu[2], GameData.yinxiao));
        Assert.True(lobby.pifuObj[2].activeSelf && lobby.yinxiaoOn.activeSelf);
    }

    [Fact]
    public void TheShopAdGivesHundredGoldWhenItEnds()
    {
        enterLobby();
        type("click LobbyHUDControl.openShop 0");
        type("click Shop.openGuanggao");
        // The ad plays for 1 s: no gold at 0.5 s, 100 once it has finished, and the counter shows
        // 100 a second later.
        run(0.5f);
        Assert.Equal(0, GameData.gold);
        run(1);
        Assert.Equal(100, GameData.gold);
        Assert.Contains("MyTips-->金币+100", log);
        run(1);
        Assert.Equal("100", Gold.Instance.text.text);
    }

    [Fact]
    public void BillingThatPaysGrantsTheSkinTheGoldAndTheRestoreTip()
    {
        LobbyHUDControl lobby = enterLobby();
        // With billingPays the Android stub answers OnBillingPublic with the item, so skin 3 is
        // granted and chosen, gold pack 1 gives 8000 and restore reports success.
        AndroidJavaObject.billingPays = true;
        type("click LobbyHUDControl.openPifu");
        skins("moveRightUp", 3);
        type("click LobbyHUDControl.buyPifu");
        Assert.Equal((1, 3), (GameData.pifu[3], GameData.heroID));
        Assert.True(lobby.heroJiesuo.plays == 1 && HeroScript.Instance.start.activeSelf);
        Assert.Equal("1,0,0,1,0,0,0,0,0", PlayerPrefs.GetString("pifu"));
        type("click Shop.buyGold 1");
        Assert.Equal(8000, GameData.gold);
        Assert.Contains("MyTips-->金币+8000", log);
        type("click Shop.Huifugoumai");
        Assert.Contains("MyTips-->恢复成功", log);
    }

    [Fact]
    public void GoldAndDiamondCountersCountInTwentiethsToTheNewValueAndSave()
    {
        enterLobby();
        // A change is shown in twentieths: after one 1/45 s step +200 shows 10, and 200 after 0.5
        // s, when it is saved; from 200, −190 first shows 191 (200 − 9.5, a part step shown
        // rounded up) and ends at 10; +5 diamonds first shows 1.
        Gold.Instance.setGold(200);
        Engine.step(1f / 45);
        Assert.Equal("10", Gold.Instance.text.text);
        run(0.5f);
        Assert.Equal("200", Gold.Instance.text.text);
        Assert.Equal(200, PlayerPrefs.GetInt("gold"));
        Gold.Instance.setGold(-190);
        Engine.step(1f / 45);
        Assert.Equal("191", Gold.Instance.text.text);
        run(0.5f);
        Assert.Equal("10", Gold.Instance.text.text);
        Diamond.Instance.setDiamond(5);
        Engine.step(1f / 45);
        Assert.Equal("1", Diamond.Instance.text.text);
        run(0.2f);
        Assert.Equal("5", Diamond.Instance.text.text);
    }

    [Fact]
    public void MapSettingsPanelShowsTheAboutTextAndSetsSound()
    {
        toMap();
        Shezhi shezhi = UnityEngine.Object.FindObjectOfType<Shezhi>();
        // Both toggles start on; one setYinyue and one setYinxiao leave both GameData flags at 1
        // with music playing.
        Assert.True(shezhi.yinyue.isOn && shezhi.yinxiao.isOn);
        type("click Shezhi.OpenShezhi");
        Assert.True(shezhi.shezhiPanel.activeSelf);
        Assert.StartsWith("斗龙战士龙魂之光\n游戏版本：V1.0", shezhi.guanyuText.text);
        type("click Shezhi.setYinyue");
        type("click Shezhi.setYinxiao");
        Assert.Equal((1, 1), (GameData.yinyue, GameData.yinxiao));
        Assert.True(Music.Instance().MusicSource.isPlaying);
        type("click Shezhi.CloseShezhi");
        // The settings panel is hidden 0.4 s after CloseShezhi.
        run(0.4f);
        Assert.False(shezhi.shezhiPanel.activeSelf);
    }

    [Fact]
    public void MapStartGameLoadsTheMapOnceAndRefusesToGoBack()
    {
        toMap();
        // After startGame, Escape no longer returns to the lobby, the level loads exactly once,
        // and guideProgress is saved as 0, toMap having never set it.
        type("click MapHUDControl.startGame");
        type("key Escape");
        run(0.2f);
        Assert.DoesNotContain("LoadLevel-->loadNewLevel: LobbyHUD", log);
        Assert.Single(log, "LoadLevel-->loadLevel: Level0_0");
        Assert.Equal(0, PlayerPrefs.GetInt("guideProgress", -1));
    }
}
