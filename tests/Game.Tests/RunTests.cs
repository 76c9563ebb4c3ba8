/*
 * Plays the game through its level and GameHUD scenes one frame at a time, then checks the rules
 * that the run depends on. Most tests start with play(), which writes GameData fields after the
 * start screen and then loads a level. The helpers at(), ahead() and dieIn() move the hero by
 * setting its transform and running frames. type() sends host commands such as press, wait and
 * click. Each test observes the game through the shared log of Debug lines, the static GameData
 * and SaveData fields, PlayerPrefs and the active panels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The run through the example's level and GameHUD scenes, then the rules they rest on.</summary>
public class RunTests : ExampleTest, IDisposable
{
    /// <summary>
    /// Holds every line printed through Debug during one test, so that a test can check the
    /// messages the game logs for deaths, pickups and revives.
    /// </summary>
    readonly List<string> log = new List<string>();
    /// <summary>
    /// Debug.printed is reached through the type. A handler left attached would keep filling the
    /// list of a finished test, so Dispose removes it.
    /// </summary>
    public RunTests() { Debug.printed += log.Add; }
    public void Dispose() { Debug.printed -= log.Add; }

    /// <summary>
    /// These are expression-bodied, so each read fetches the current instance. After a restart or a
    /// scene change they do not return an object from the earlier scene.
    /// </summary>
    static MyPlayer hero => MyPlayer.myPlayer;
    static GameHUDControl hud => GameHUDControl.Instance;
    static string scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

    /// <summary>To the start screen, then the level as the lobby loads it (saved at that flag), 1.5 s on.</summary>
    static void play(int level = 0, int flag = 0, int nandu = 0, int firstPlay = 1)
    {
        // The GameData writes come after launch(). The level loaded below therefore sees these
        // values rather than anything the splash or start screen left.
        launch();
        GameData.FirstPlay = firstPlay;
        GameData.siwangcishu = 0;
        GameData.kaiguan_qiangzhiguanggao = 1;
        GameData.levelID = level;
        // This is the flag the level resumes from. For example, flag 40 puts the hero at 40.5 and
        // the first RoadMiddle clone at 40.
        GameData.levelMi[level] = flag;
        GameData.nandu[level] = nandu;
        // The scene name is built from the level number, so level 1 loads "Level0_1".
        LoadLevel.loadNewLevel("Level0_" + level);
        run(1.5f);
    }

    /// <summary>Puts the hero at x, height y (3: above the traps), and runs frames.</summary>
    static void at(float x, float y = 3, float seconds = 0.1f)
    {
        // Writing the position skips every point in between, and z stays at 3. Only the frames
        // that follow let triggers and the stage react to the new place.
        hero.transform.position = new Vector3(x, y, 3);
        run(seconds);
    }

    /// <summary>Flies the hero on, 5 m at a time, until an active object that fits lies ahead.</summary>
    static T ahead<T>(Func<T, bool> fits) where T : Component
    {
        // The search gives up after 80 hops of 5 m, which is 400 m past where it began.
        for (int i = 0; i < 80; i++)
        {
            float x = hero.transform.position.x;
            // x + 1 leaves out objects at or just behind the hero. activeInHierarchy leaves out
            // inactive copies. FirstOrDefault returns the first match in the order
            // FindObjectsOfType gives, which is not necessarily the nearest one.
            T found = UnityEngine.Object.FindObjectsOfType<T>().FirstOrDefault(t => t.transform.position.x > x + 1 && t.gameObject.activeInHierarchy && fits(t));
            if (found != null) return found;
            // Each hop also runs 0.1 s of frames, so the stage can build more road ahead before
            // the next search.
            at(x + 5);
        }
        throw new Exception("none on the road");
    }

    /// <summary>
    /// Every GameObject has a Transform, so searching on Transform reaches any object with the tag.
    /// </summary>
    static GameObject ahead(string tag) => ahead<Transform>(t => t.CompareTag(tag)).gameObject;

    /// <summary>Kills the hero in a trap with that tag and runs until the game-over flow has begun.</summary>
    static void dieIn(string tag)
    {
        // Height 0 sets the hero at the trap's height 0.1 m past its x. The 3 s of frames let the
        // death reach the game-over panels.
        at(ahead(tag).transform.position.x + 0.1f, 0, 3);
    }

    // ---------------- the run ----------------

    [Fact]
    public void StageIsBuiltFromTheSavedFlagAndKeptAheadOfTheHero()
    {
        // Starting at flag 40, both scenes are loaded and the road starts at the flag. Walking to
        // 150 then shows roads trimmed behind the hero and built at least 10 m ahead of it.
        play(flag: 40);
        Assert.Equal(new[] { "Level0_0", "GameHUD" }, Enumerable.Range(0, UnityEngine.SceneManagement.SceneManager.sceneCount).Select(i => UnityEngine.SceneManagement.SceneManager.GetSceneAt(i).name));
        Assert.Equal(40.5f, hero.transform.position.x);
        Assert.Equal(40, GameObject.Find("RoadMiddle(Clone)").transform.position.x);
        for (int x = 45; x <= 150; x += 5) at(x);
        Road[] roads = UnityEngine.Object.FindObjectsOfType<Road>();
        Assert.InRange(roads.Min(r => r.transform.position.x), 150 - 41, 150);
        Assert.True(roads.Max(r => r.transform.position.x + r.GetRoadLength()) >= 160);
        // The flag at 140 shows its distance as child objects in order: 1, 4, 0, then m.
        FlagMarkCtro flag = UnityEngine.Object.FindObjectsOfType<FlagMarkCtro>().First(f => f.GetDistance() == 140);
        Assert.Equal(new[] { "1(Clone)", "4(Clone)", "0(Clone)", "m(Clone)" }, flag.dataPos.Cast<Transform>().Select(t => t.name));
        Assert.Single(GameObject.FindGameObjectsWithTag("DaoJu"));
        Assert.True(UnityEngine.Object.FindObjectsOfType<Map>().Max(m => m.transform.position.x) > 150);
    }

    [Fact]
    public void FirstPlayPressAndReleaseFliesTheHeroForwardAndLands()
    {
        // Setting firstPlay to 0 starts the guided first run. The hero waits at -19.5 until the
        // first press and does not move during the second before it.
        play(firstPlay: 0);
        GameData.yinxiao = 1;
        Assert.True(GameObject.Find("navigation").activeSelf);
        Assert.Equal("yindao0", hud.yindaoTips.sprite.name);
        float x = hero.transform.position.x;
        run(1);
        Assert.Equal(-19.5f, x);
        Assert.Equal(x, hero.transform.position.x);
        type("press");
        type("wait 0.4");
        // Holding for 0.4 s lifts the hero above height 1. After the release, 0.6 s is enough to
        // land at 0 with the landing effect and the Audio_DownGround sound.
        Assert.True(hero.transform.position.y > 1);
        type("release");
        type("wait 0.6");
        Assert.Equal(0, hero.transform.position.y);
        Assert.NotNull(GameObject.Find("eff_chengTu(Clone)"));
        Assert.Contains(UnityEngine.Object.FindObjectsOfType<AudioSource>(), a => a.isPlaying && a.clip?.name == "Audio_DownGround");
        Assert.True(hero.transform.position.x > x + 2);
        type("wait 1");
        // The guide tip moves on from yindao0 to yindao1, and the camera stays within 0.5 m of the
        // hero's x.
        Assert.Equal("yindao1", hud.yindaoTips.sprite.name);
        Assert.InRange(CameraControl.Instance.transform.position.x, hero.transform.position.x - 0.5f, hero.transform.position.x + 0.5f);
    }

    [Fact]
    public void PastTheUnlockDistanceTheTipShowsAndAGameOverOpensTheNextMap()
    {
        // Flag 1500 is past the unlock distance, so the unlock tip is created at the start and
        // HaveCreatUnlockTips[0] records it.
        play(flag: 1500);
        GameData.step400DeadShowShopRoleMenu = 1;
        Assert.NotNull(GameObject.Find("UnlockNextSceneTips(Clone)"));
        Assert.Equal(1, GameData.HaveCreatUnlockTips[0]);
        hero.GapDeath();
        run(2);
        Assert.True(hud.levelJiesuoPlane.activeSelf);
        Assert.Equal(1, GameData.UnLockNewScene[0]);
        // Closing the unlock panel with argument 1 loads Level0_1 and sets levelID to 1.
        type("click GameHUDControl.closeLevelJiesuo 1");
        run(1);
        Assert.Equal("Level0_1", scene);
        Assert.Equal(1, GameData.levelID);
    }

    [Fact]
    public void FlagCoinGemAndPropArePickedUp()
    {
        play();
        GameData.yinxiao = 1;
        // Passing the flag at 20 sets levelMi[0] to 20 and saves it. The saved string lists level
        // 0's value first, followed by a comma.
        at(16, 3, 0.5f);
        at(20);
        Assert.Equal(20, GameData.levelMi[0]);
        Assert.StartsWith("20,", PlayerPrefs.GetString("levelMi"));
        Road wide = ahead<Road>(r => r.roadType == Road.RoadType.Type03);
        // SetAllAttach(true) shows every attachment on this wide road, so the gem child is there
        // to collect.
        wide.SetAllAttach(true);
        Transform gem = wide.transform.Find("gem");
        at(gem.position.x, 0.5f, 1);
        // One pickup adds 1 to the saved gold, to the HUD count and to shoujiNum[0].
        Assert.Equal(1, GameData.gold);
        Assert.Equal(1, hud.shoujijinbi);
        Assert.Equal(1, GameData.shoujiNum[0]);
        // UnityEngine objects compare equal to null once destroyed, so this checks that the gem
        // was removed.
        Assert.True(gem == null);
        for (int x = 25; x <= 95; x += 5) at(x);
        at(GameObject.FindGameObjectWithTag("DaoJu").transform.position.x, 1.5f);
        Assert.Contains("碰到道具", log);
        hud.chonglai();
        at(wide.attachment.transform.position.x, 0.5f, 1);
        Assert.Equal(1, GameData.gold);   // the coin taken before the restart does not pay again
    }

    /// <summary>
    /// Each row gives the level, the trap tag and the message logged for that death. The Car row
    /// runs at nandu 0; every other row runs at nandu 4.
    /// </summary>
    [Theory]
    [InlineData(0, "Gap", "撞到缝隙")]
    [InlineData(0, "BuShouJia", "撞到了捕兽夹!")]
    [InlineData(1, "DianWang", "撞到了电网!")]
    [InlineData(1, "ShiRenHua", "撞到了食人花!")]
    [InlineData(2, "TanHuang", "碰到弹簧")]
    [InlineData(2, "TNT", "撞到了TNT!")]
    [InlineData(2, "Car", "被车撞了")]
    public void EachHazardKillsTheHeroAndTheGameIsOver(int level, string tag, string message)
    {
        play(level, nandu: tag == "Car" ? 0 : 4);
        // The car needs no trap search. The hero stands on the ground at x 10 for 6 s until the
        // car reaches it.
        if (tag == "Car") at(10, 0, 6); else dieIn(tag);
        Assert.Contains(message, log);
        Assert.True(hero.is_death);
        Assert.True(hud.shibaiPlane.activeSelf || hud.fuhuoPlane.activeSelf);
        // The best record is realLength cast to int, which truncates it: 37.8 m is saved as 37.
        Assert.Equal((int)StageManager.Instant.realLength, PlayerPrefs.GetInt("BestRecord"));
    }

    [Fact]
    public void ADeathOpensTheFailPanelWithTheTimeLeft()
    {
        play(nandu: 4);
        SaveData.miao = 30;
        dieIn("Gap");
        Assert.True(hud.shibaiPlane.activeSelf);
        // miao keeps counting during the frames run by dieIn (see SaveDataTests), so the shown
        // time is a range rather than a single value.
        Assert.InRange(int.Parse(hud.zaixianjiangliTime.text), 146, 150);
    }

    [Fact]
    public void RevivePaysGoldOrOpensTheShopAndRestartGoesBackToTheFlag()
    {
        play(flag: 40, nandu: 4);
        hero.GapDeath();
        run(2);
        type("click GameHUDControl.chonglai");
        Assert.Equal(40.5f, hero.transform.position.x);   // a run resumed at its saved flag restarts there
        // Two earlier deaths make the next game over open the revive panel, as in the deaths = 2
        // row of GameOverChoosesThePanel.
        GameData.siwangcishu = 2;
        dieIn("Gap");
        float death = hero.transform.position.x;
        Assert.True(hud.fuhuoPlane.activeSelf);
        // With no gold, the revive shows the tip and opens the shop, and the hero stays dead.
        type("click GameHUDControl.fuhuo 0");
        run(1);
        Assert.Equal("金币不足", MyTips.Instance.tipsText.text);
        Assert.True(Shop.Instance.shopPlane.activeSelf);
        Assert.True(hero.is_death);
        // 150 gold is exactly the price here: after the revive, gold is 0.
        GameData.gold = 150;
        type("click GameHUDControl.fuhuo 0");
        Assert.Equal(0, GameData.gold);
        Assert.False(hero.is_death || hud.fuhuoPlane.activeSelf);
        // The revive puts the hero at the death x truncated to an int plus 0.5. For example, a
        // death at 63.7 comes back at 63.5.
        Assert.Equal((int)death + 0.5f, hero.transform.position.x);
        Assert.NotNull(GameObject.Find("RoadOrigin(Clone)"));
        hero.GapDeath();
        run(2);
        type("click GameHUDControl.chonglai");
        // After a revive, a restart goes to GetMarkPos() + 0.5 instead of the flag the run started
        // from.
        Assert.Equal(StageManager.Instant.GetMarkPos() + 0.5f, hero.transform.position.x);
        Assert.False(hero.is_death || hud.shibaiPlane.activeSelf);
    }

    [Fact]
    public void PressingAShopRoleOpensItsUnlockPanelAndBuysTheHero()
    {
        play(1);
        ShopRole role = ahead("ShopRole").GetComponent<ShopRole>();
        role.SetRoleID(2);
        // The hero stops 4 m short of the role and waits 1.5 s there before the role is pressed.
        at(role.transform.position.x - 4, 3, 1.5f);
        GameData.gold = 2000;
        type("pressat ShopRole");
        type("release");
        Assert.True(hud.heroJiesuoPlane.activeSelf);
        Assert.Equal("2000", hud.jiesuoPrice.text);
        // The press on the role is not taken as a press for the hero.
        Assert.False(hero.downPointer_bool);
        type("click GameHUDControl.buyHero");
        // Buying spends the full 2000, marks pifu[2] as owned, makes hero 2 current and swaps the
        // active model.
        Assert.Equal(0, GameData.gold);
        Assert.Equal(1, GameData.pifu[2]);
        Assert.Equal(2, GameData.heroID);
        Assert.True(hero.heros[2].activeSelf && !hero.heros[0].activeSelf);
        Assert.False(hud.heroJiesuoPlane.activeSelf || role.gameObject.activeSelf);
    }

    [Fact]
    public void PauseDrawReviveFailAndWinPanelsOpenAndClose()
    {
        // guanggao is written before play(), so it is already set when the level loads.
        GameData.guanggao = 1;
        play();
        type("click PauseScript.OpenPause");
        Assert.True(GameObject.Find("pausePanel").activeSelf);
        type("click PauseScript.setYinyue");
        Assert.Equal(1, GameData.yinyue);
        type("click PauseScript.ClosePause");
        type("click PingjuScript.OpenPingju");
        Assert.NotNull(GameObject.Find("pingjuPanel"));
        type("click PingjuScript.ClosePingju");
        type("wait 0.5");
        Assert.Null(GameObject.Find("pausePanel") ?? GameObject.Find("pingjuPanel"));
        type("click FuhuoScript.OpenFuhuo");
        Assert.True(hud.fuhuoPlane.activeSelf);
        Assert.Equal(-87, ((RectTransform)GameObject.Find("fuhuo").transform).anchoredPosition.x);
        type("click FuhuoScript.CloseFuhuo");
        Assert.False(hud.fuhuoPlane.activeSelf);
        // Closing the revive panel leaves the win flag and the shengli panel both set.
        Assert.True(WinScript.Instance.win && WinScript.Instance.shengliPanel.activeSelf);
    }

    // ---------------- the rules ----------------

    [Fact]
    public void FlagRateWidensWithDistance()
    {
        // Up to 300 m the rate is 20, and it then rises by 10 at each limit. The limits are
        // inclusive: 300 gives 20, 301 gives 30, and 1501 gives 60.
        Assert.Equal(new[] { 20, 20, 20, 30, 30, 40, 40, 50, 50, 60 },
            new[] { 0, 1, 300, 301, 600, 601, 1000, 1001, 1500, 1501 }.Select(BBJShuJu.GetFlagRate));
    }

    [Fact]
    public void RoadsJoinUpHazardsNeverFollowAHazardAndFlagsStandAtTheFlagRate()
    {
        play(nandu: 4);
        var roads = new SortedDictionary<float, (float width, bool hazard)>();
        var flags = new SortedSet<int>();
        for (int x = 5; x <= 420; x += 5)
        {
            at(x);
            // Roads are keyed by x, so a road seen at several steps is stored once. Any child of
            // its obstacle object counts as a hazard.
            foreach (Road r in UnityEngine.Object.FindObjectsOfType<Road>()) roads[r.transform.position.x] = (r.GetRoadLength(), r.obstacle.transform.childCount > 0);
            foreach (FlagMarkCtro f in UnityEngine.Object.FindObjectsOfType<FlagMarkCtro>()) flags.Add(f.GetDistance());
        }
        var list = roads.ToList();
        Assert.Equal(0, list[0].Key);
        for (int i = 1; i < list.Count; i++)
        {
            // Each road begins where the previous one ends. A road at 0 that is 20 wide is
            // followed by one at 20.
            Assert.Equal(list[i - 1].Key + list[i - 1].Value.width, list[i].Key);
            Assert.False(list[i - 1].Value.hazard && list[i].Value.hazard);
        }
        Assert.Contains(roads.Values, r => r.hazard);
        // Flags stand every 20 m from 0 to 300 (16 flags), then every 30 m: 330, 360, 390 and 420.
        Assert.Equal(Enumerable.Range(0, 16).Select(i => i * 20).Concat(new[] { 330, 360, 390, 420 }), flags.Where(d => d <= 420));
    }

    [Fact]
    public void DifficultyRisesEvery20MetresSpeedsUpAndFallsOnRevive()
    {
        play(nandu: 4);
        // Passing 20 m raises nandu[0] from 4 to 5. It also sets the speed to InitialSpeed × 1.1,
        // checked to 3 decimals, and shows the tips3 effect.
        at(22);
        Assert.Equal(5, GameData.nandu[0]);
        Assert.Equal(BBJShuJu.InitialSpeed * 1.1f, hero.X_Aix_Speed, 3);
        Assert.NotNull(GameObject.Find("tips3(Clone)"));
        at(42);
        Assert.Equal(6, GameData.nandu[0]);
        // chonglai lowers nandu[0] by one step, from 6 back to 5, and saves it with level 0 first.
        hud.chonglai();
        run(0.1f);
        Assert.Equal(5, GameData.nandu[0]);
        Assert.StartsWith("5,", PlayerPrefs.GetString("nandu"));
    }

    [Fact]
    public void CallGameOverRevivesByChanceOffersHero1Past400MOrEndsTheGame()
    {
        play();
        // A chance of 1 makes the death at 30 m revive the hero at once, with no panel. Setting
        // the chance back to 0 below stops later revives.
        GameData.Instance.heroObj.dataArray[0].Fuhuojilv = 1;
        at(30);
        hero.GapDeath();
        run(3.5f);
        Assert.Contains("原点复活", log);
        Assert.False(hero.is_death || hud.shibaiPlane.activeSelf);
        GameData.Instance.heroObj.dataArray[0].Fuhuojilv = 0;
        for (int x = 35; x <= 405; x += 5) at(x);
        // Walking past 400 m gives pifu[1]. The next death opens the free unlock panel instead of
        // the fail or revive panels.
        Assert.Equal(1, GameData.pifu[1]);
        hero.GapDeath();
        run(2);
        Assert.True(hud.mianfeiJiesuoPlane.activeSelf);
        Assert.False(hud.shibaiPlane.activeSelf || hud.fuhuoPlane.activeSelf);
        // Closing that panel with argument 0 opens the revive panel.
        type("click GameHUDControl.closeMianfeiJiesuo 0");
        Assert.True(hud.fuhuoPlane.activeSelf);
        type("click GameHUDControl.chonglai");
        at(405);
        // A second death past 400 m does not offer the free unlock again.
        hero.GapDeath();
        run(2);
        Assert.False(hud.mianfeiJiesuoPlane.activeSelf);
        Assert.True(hud.shibaiPlane.activeSelf || hud.fuhuoPlane.activeSelf);
    }

    /// <summary>
    /// Each row gives the deaths, metres, miao, kanguanggaoMiao and HUD coins, then the panels
    /// expected open. 2 deaths or 100 m open the revive panel, and miao 180 adds the online reward
    /// panel. 100 coins open the double reward panel; 99 coins do not.
    /// </summary>
    [Theory]
    [InlineData(2, 0, 0, 0, 0, "fuhuo")]
    [InlineData(0, 100, 0, 0, 0, "fuhuo")]
    [InlineData(2, 0, 180, 0, 0, "fuhuo zaixianjiangli")]
    [InlineData(0, 0, 180, 0, 0, "zaixianjiangli")]
    [InlineData(0, 0, 0, 180, 0, "shibai")]
    [InlineData(0, 0, 0, 0, 100, "shuangbeijiangli")]
    [InlineData(0, 0, 0, 0, 99, "shibai")]
    public void GameOverChoosesThePanel(int deaths, int metres, int miao, int adMiao, int coins, string panels)
    {
        play();
        GameData.siwangcishu = deaths;
        SaveData.miao = miao;
        SaveData.kanguanggaoMiao = adMiao;
        hud.shoujijinbi = coins;
        StageManager.Instant.realLength = metres;
        hud.gameOver();
        // With ad seconds set, the fail panel waits. After 1.5 s kanguanggaoMiao has been reset
        // below 5.
        if (adMiao > 0)
        {
            Assert.False(hud.shibaiPlane.activeSelf);
            run(1.5f);
            Assert.True(SaveData.kanguanggaoMiao < 5);
        }
        // Names are checked in a fixed order. Reflection reads the public field p + "Plane", so a
        // renamed panel field makes GetField return null.
        var open = new[] { "fuhuo", "zaixianjiangli", "shuangbeijiangli", "shibai" }
            .Where(p => ((GameObject)typeof(GameHUDControl).GetField(p + "Plane").GetValue(hud)).activeSelf);
        Assert.Equal(panels, string.Join(" ", open));
    }

    /// <summary>
    /// Each row gives the handler, its argument, the gold expected and the HUD coins. With 200
    /// seconds counted, argument 0 pays 150, 1 pays 300 and 2 pays nothing. The double reward pays
    /// twice the 120 coins for argument 0 and nothing for argument 1.
    /// </summary>
    [Theory]
    [InlineData("fuhuo", 1, 0, 0)]
    [InlineData("closeZaixianjiangli", 0, 150, 0)]
    [InlineData("closeZaixianjiangli", 1, 300, 0)]
    [InlineData("closeZaixianjiangli", 2, 0, 0)]
    [InlineData("closeShuangbeijiangli", 1, 0, 120)]
    [InlineData("closeShuangbeijiangli", 0, 240, 120)]
    public void PanelRewards(string method, int arg, int gold, int coins)
    {
        play();
        hero.GapDeath();
        run(2);
        GameData.gold = 0;
        SaveData.miao = 200;
        hud.shoujijinbi = coins;
        // Only the revive row starts with the revive panel open. The close handlers start with it
        // shut.
        hud.fuhuoPlane.SetActive(method == "fuhuo");
        type("click GameHUDControl." + method + " " + arg);
        run(1.5f);
        Assert.Equal(gold, GameData.gold);
        if (method == "fuhuo") Assert.False(hero.is_death || hud.fuhuoPlane.activeSelf);
        else Assert.True(hud.shibaiPlane.activeSelf);
        // zaixianjiangliID becomes 1 only when the online reward paid out.
        if (method == "closeZaixianjiangli") Assert.Equal(gold > 0 ? 1 : 0, GameData.zaixianjiangliID);
    }

    [Fact]
    public void TheDeadBodyOnATrapSetsItOffOnlyOnce()
    {
        play(1, nandu: 4);
        dieIn("DianWang");
        Assert.True(hero.PlayerDeadCollider.activeSelf);
        GameObject net = GameObject.FindGameObjectsWithTag("DianWang").First(g => Math.Abs(g.transform.position.x - hero.transform.position.x) < 1);
        // The death in the net logs its line twice. Calling setDeadForCollHitBox again with the
        // same net adds none.
        Assert.Equal(2, log.Count(l => l == "被电死"));
        hero.setDeadForCollHitBox(0, net);
        run(0.5f);
        Assert.Equal(2, log.Count(l => l == "被电死"));
    }

    [Fact]
    public void GrabGoldPaysItsTapsButTooFastTapsOfferAPrice()
    {
        play();
        GameData.gold = 0;
        type("click QiangjinbiScript.openGold");
        type("click QiangjinbiScript.qiangjinbi");
        type("wait 5.2");
        // One tap followed by 5.2 s gives 50, and buying pays it and closes the panel.
        Assert.Equal("x50", QiangjinbiScript.Instance.goldNumText.text);
        type("click QiangjinbiScript.buyGold");
        Assert.Equal(50, GameData.gold);
        Assert.False(QiangjinbiScript.Instance.goldPanel.activeSelf);
        type("click QiangjinbiScript.openGold");
        // Three quick taps give x36000 and show a price. Buying that leaves the gold at 50.
        for (int i = 0; i < 3; i++) type("click QiangjinbiScript.qiangjinbi");
        type("wait 1.2");
        Assert.Equal("x36000", QiangjinbiScript.Instance.goldNumText.text);
        Assert.True(QiangjinbiScript.Instance.goldPrice.activeSelf);
        type("click QiangjinbiScript.buyGold");
        run(1);
        Assert.Equal(50, GameData.gold);
        // reopened before the ended round's five seconds are up: the new round runs its own five
        type("click QiangjinbiScript.closeGold");
        type("click QiangjinbiScript.openGold");
        type("wait 3");
        Assert.False(QiangjinbiScript.Instance.goldClose.activeSelf);
    }

    [Fact]
    public void LeavingTheRunGoesToTheMapOrTheLobbyButNotDuringTheGuide()
    {
        play();
        GameData.guideProgress = 1;
        type("click GameHUDControl.backMap 0");
        // While guideProgress is 1, backMap only shows the tip and the level stays loaded.
        Assert.Equal("正在进行新手引导，无法退出游戏", MyTips.Instance.tipsText.text);
        Assert.Equal("Level0_0", scene);
        type("click GameHUDControl.backLobbyUp");
        run(1);
        Assert.Equal("LobbyHUD", scene);
        Assert.True(LobbyHUDControl.Instance.pifuPanel.activeSelf);
    }
}
