// The host example's run scenes: the levels Level0_0..2 and the guide Level_0_00 (the stage with its road, map, flag,
// prop, tip and shop-role prefabs, the hero, the camera, cars, the guide arrow) and the game HUD with its panels.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>The two hazard roads of each map (roads[4], roads[5]): every kind occurs in some map.</summary>
    static readonly MyData.Tag[][] hazards =
    {
        new[] { MyData.Tag.Gap, MyData.Tag.BuShouJia },
        new[] { MyData.Tag.DianWang, MyData.Tag.ShiRenHua },
        new[] { MyData.Tag.TanHuang, MyData.Tag.TNT },
    };

    /// <summary>
    /// Level scenes, the guide scene and the HUD are registered together with six named resources,
    /// so all are in place before any level loads.
    /// </summary>
    static partial void registerLevels()
    {
        // Copying i into id gives each lambda its own value; capturing the loop variable itself
        // would leave all three builders seeing 3 after the loop, and level would then index
        // hazards[3] and throw.
        for (int i = 0; i < 3; i++) { int id = i; Engine.registerScene("Level0_" + id, () => level(id)); }
        // The guide scene reuses level 0's build, so its hazard roads are the Gap and BuShouJia
        // pair.
        Engine.registerScene("Level_0_00", () => level(0));
        Engine.registerScene("GameHUD", gameHUD);
        // Each resource is a blank prefab named after the part of its path that follows the last
        // '/', e.g. "Effect/EffectTNT" gives "EffectTNT".
        foreach (string path in new[] { "Effect/EffectTNT", "Effect/EffectFlag", "Prefabs/Road/RoadStart0", "Prefabs/Road/RoadStart", "Prefabs/Road/RoadMiddle", "Prefabs/Road/RoadOrigin" })
            Engine.registerResource(path, fx(path.Substring(path.LastIndexOf('/') + 1)));
    }

    /// <summary>A level: the stage and its prefabs, the hero with its 9 models, the following camera, the car lane,
    /// the guide arrow (first play), and LevelControl adding the GameHUD scene.</summary>
    static void level(int id)
    {
        var hero = new GameObject("MyPlayer") { tag = "Player" };
        hero.transform.position = new Vector3(0, 0, 3);
        // The controller capsule is 1 tall with its center at 0.5, so it spans y 0 to 1 above the
        // hero's origin.
        var body = hero.AddComponent<CharacterController>();
        body.center = new Vector3(0, 0.5f, 0);
        body.height = 1;
        body.radius = 0.3f;
        var player = hero.AddComponent<MyPlayer>();
        player.speed = 8;
        player.BBJGravity = 20;
        // Nine model children, each with an Animator, one per hero index; the shop role below also
        // holds 9 models.
        player.heros = new GameObject[9];
        for (int i = 0; i < 9; i++) (player.heros[i] = child("hero" + i, hero.transform)).AddComponent<Animator>();
        player.eff_chengTu = fx("eff_chengTu");
        player.paditx = fx("paditx");
        player.FangunTX = child("FangunTX", hero.transform, false);
        // PlayerDeadCollider starts inactive as a solid box tagged PlayerFallenBox spanning y 0 to
        // 0.5; traps such as dianwangdaoju test other.tag against this tag.
        player.PlayerDeadCollider = box(child("PlayerDeadCollider", hero.transform, false), MyData.Tag.PlayerFallenBox.ToString(), false, new Vector3(0, 0.25f, 0), new Vector3(1, 0.5f, 1));

        // The rig stands 3 up and 6.2 back, tilted 10.5° down; the Camera sits on a child, so the
        // rig's transform is the one CameraControl and BBJCamera are given.
        var cam = new GameObject("CameraControl");
        cam.transform.position = new Vector3(0, 3, -6.2f);
        cam.transform.rotation = Quaternion.Euler(10.5f, 0, 0);
        child("camera", cam.transform).AddComponent<Camera>();
        var follow = cam.AddComponent<CameraControl>();
        follow.mTransform = hero.transform;
        follow.cameraZ = -12;
        player.BBJCamera = cam.transform;

        var stage = new GameObject("StageManager").AddComponent<StageManager>();
        stage.target = hero.transform;
        stage.targetCamera = cam.transform;
        stage.roadRoot = new GameObject("roads").transform;
        stage.mapRoot = new GameObject("maps").transform;
        stage.flagRoot = new GameObject("flags").transform;
        // staticMap is a live map placed 3 units behind the origin under mapRoot, while maps holds
        // a separate map registered as a prefab.
        stage.staticMap = map();
        stage.staticMap.transform.SetParent(stage.mapRoot, false);
        stage.staticMap.transform.localPosition = new Vector3(0, 0, -3);
        stage.maps = new[] { Engine.prefab(map().gameObject) };
        // Roads 0-3 are plain, with RoadType equal to the index and width index+1; roads 4 and 5
        // are width-1 hazards from this level's row, e.g. level 1 gets DianWang and ShiRenHua.
        stage.roads = new GameObject[6];
        for (int i = 0; i < 4; i++) stage.roads[i] = road((Road.RoadType)i, i + 1, null);
        for (int i = 0; i < 2; i++) stage.roads[4 + i] = road(0, 1, hazards[id][i]);
        stage.qizi = flag();
        stage.prop = Engine.prefab(box(new GameObject("prop"), MyData.Tag.DaoJu.ToString(), true, Vector3.zero, Vector3.one));
        stage.Tips_pre = new GameObject[4];
        for (int i = 0; i < 4; i++) (stage.Tips_pre[i] = fx("tips" + i)).AddComponent<Tips>();
        stage.UnlockNextSceneTips = fx("UnlockNextSceneTips");
        stage.shopRole = shopRole();

        var cars = new GameObject("CreatCar");
        cars.transform.position = new Vector3(10, 0, 15);
        // The car is a 1.5×1×2 trigger tagged Car, raised half its height; only its prefab reaches
        // CreatCar, which stands at x 10, z 15.
        var car = box(new GameObject("car"), MyData.Tag.Car.ToString(), true, new Vector3(0, 0.5f, 0), new Vector3(1.5f, 1, 2));
        car.AddComponent<CarCtro>();
        cars.AddComponent<CreatCar>().car = Engine.prefab(car);
        // A null parent leaves the navigation arrow as a root object, active from the start.
        new GameObject("NavigationCtro").AddComponent<NavigationCtro>().navigation = child("navigation", null);
        // LevelControl is added last, once the hero, camera, stage and cars exist.
        new GameObject("LevelControl").AddComponent<LevelControl>();
    }

    /// <summary>A road piece: plain ones (width 1-4) carry a coin as their attachment (the widest also a gem beside it); a hazard
    /// road (width 1) holds its trap under the obstacle, low on the road so that it meets a landing hero.</summary>
    static GameObject road(Road.RoadType type, int width, MyData.Tag? hazard)
    {
        var r = new GameObject(hazard?.ToString() ?? "road" + width).AddComponent<Road>();
        // Plain roads and Gap keep the passed type; any other hazard is parsed by name, e.g.
        // DianWang becomes RoadType.DianWang, and a tag with no matching member makes Enum.Parse
        // throw while the scene is built.
        r.roadType = hazard == null || hazard == MyData.Tag.Gap ? type : (Road.RoadType)System.Enum.Parse(typeof(Road.RoadType), hazard.ToString());
        r.obstacle = child("obstacle", r.transform);
        if (hazard == null)
        {
            r.attachment = box(child("coin", r.transform), MyData.Tag.JiBi.ToString(), true, Vector3.zero, Vector3.one * 0.5f);
            // The coin floats 1 up at the road's middle: width 3 puts it at x 1.5.
            r.attachment.transform.localPosition = new Vector3(width / 2f, 1, 0);
            // Only the width-4 road carries a gem, 0.6 above the coin and tagged Untagged, with
            // its two effect prefabs.
            if (width == 4)
            {
                var gem = box(child("gem", r.transform), "Untagged", true, Vector3.zero, Vector3.one * 0.5f).AddComponent<BaoShiCtro>();
                gem.transform.localPosition = new Vector3(width / 2f, 1.6f, 0);
                gem.colliderEff = fx("colliderEff");
                gem.bompEff = fx("bompEff");
            }
            // Plain roads return here and never get a trap.
            return Engine.prefab(r.gameObject);
        }
        // The trap is a 0.6×0.5×1 trigger tagged with the hazard's name and shifted 0.5 along x;
        // its box spans y 0 to 0.5, the same band as the hero's PlayerFallenBox.
        var h = box(child("trap", r.obstacle.transform), hazard.ToString(), true, new Vector3(0, 0.25f, 0), new Vector3(0.6f, 0.5f, 1));
        h.transform.localPosition = new Vector3(0.5f, 0, 0);
        // TanHuang and TNT match no case and keep a bare tagged trap.
        switch (hazard)
        {
            case MyData.Tag.Gap: h.AddComponent<JudgePlayerEnter>().Tx_caizhong = fx("Tx_caizhong"); break;
            case MyData.Tag.BuShouJia: h.AddComponent<Animation>(); h.AddComponent<bushoujia>().bushoujiatexiao = fx("bushoujiatexiao"); break;
            case MyData.Tag.DianWang: h.AddComponent<dianwangdaoju>().dianwangtexiao = fx("dianwangtexiao"); break;
            case MyData.Tag.ShiRenHua: h.AddComponent<shirenhuajiguan>().shirenhuatexiao = fx("shirenhuatexiao"); break;
        }
        return Engine.prefab(r.gameObject);
    }

    /// <summary>The distance flag: a tall trigger across the road, its digits 0-9 and the unit; it pops up (scale 0 to 1) near the hero.</summary>
    static GameObject flag()
    {
        // The trigger is 0.2 thick, 10 tall and 4 across, the widest road's width.
        var f = box(new GameObject("qizi"), MyData.Tag.Flag.ToString(), true, Vector3.zero, new Vector3(0.2f, 10, 4));
        var mark = f.AddComponent<FlagMarkCtro>();
        mark.dataPos = child("dataPos", f.transform).transform;
        mark.dataPos.localPosition = new Vector3(0, 2, 0);
        mark.dataPrefab = new GameObject[10];
        // Digit prefab i is named i, so index and name agree for all 10 digits.
        for (int i = 0; i < 10; i++) mark.dataPrefab[i] = fx(i.ToString());
        mark.unitPrefab = fx("m");
        // The zero scale is stored in the prefab, so every clone starts at size zero.
        f.transform.localScale = Vector3.zero;
        return Engine.prefab(f);
    }

    static Map map()
    {
        var m = new GameObject("map").AddComponent<Map>();
        m.length = 50;
        return m;
    }

    /// <summary>The shop role beside the road: a box the pointer's ray finds, one model per hero, its speech tips.</summary>
    static ShopRole shopRole()
    {
        // The ShopRole box is solid, 1×2×1 and centred 1 up so that it stands on the ground.
        var s = box(new GameObject("ShopRole"), "ShopRole", false, new Vector3(0, 1, 0), new Vector3(1, 2, 1)).AddComponent<ShopRole>();
        s.roles = new Transform[9];
        for (int i = 0; i < 9; i++) s.roles[i] = child("role" + i, s.transform).transform;
        s.tips = new[] { child("tips0", s.transform, false), child("tips1", s.transform, false) };
        s.heroID1_tips = child("heroID1_tips", s.transform, false);
        // The prefab is registered, but the component itself is returned, so StageManager gets a
        // ShopRole rather than a GameObject.
        Engine.prefab(s.gameObject);
        return s;
    }

    /// <summary>The game HUD: GameHUDControl and its panels (hidden), the revive/fail/win/pause/draw/grab-gold scripts,
    /// the ad button layout, the counters and the shop.</summary>
    static void gameHUD()
    {
        var hud = new GameObject("GameHUD", typeof(RectTransform));
        var game = hud.AddComponent<GameHUDControl>();
        game.parent = hud.transform;
        // Sprite arrays are sized here (3 guide tips, 9 hero icons and infos, 3 level icons)
        // because Blank.fill sets no array field.
        game.yindaoTipsSprite = Blank.many<Sprite>("yindao", 3, null);
        game.jiesuoIconSprite = Blank.many<Sprite>("jiesuoIcon", 9, null);
        game.jiesuoInfoSprite = Blank.many<Sprite>("jiesuoInfo", 9, null);
        game.levelJiesuoIconSprite = Blank.many<Sprite>("levelJiesuoIcon", 3, null);
        var lose = hud.AddComponent<LoseScript>();
        // dialog hides the panel and returns its inner Obj; the out panel goes to GameHUDControl
        // and is then shared with LoseScript, so both scripts drive one panel.
        lose.shibaiObj = dialog(hud.transform, "shibai", out game.shibaiPlane);
        lose.shibaiPanel = game.shibaiPlane;
        game.zaixianjiangliTime = Blank.ui("zaixianjiangliTime", lose.shibaiObj).AddComponent<Text>();
        var fuhuo = hud.AddComponent<FuhuoScript>();
        fuhuo.fuhuoObj = dialog(hud.transform, "fuhuo", out game.fuhuoPlane);
        fuhuo.fuhuoPanel = game.fuhuoPlane;
        var ad = hud.AddComponent<guanggaoScript>();
        ad.fuhuo = Blank.ui("fuhuo", fuhuo.fuhuoObj).AddComponent<Image>();
        ad.shipinFuhuo = Blank.ui("shipinFuhuo", fuhuo.fuhuoObj);
        Transform online = dialog(hud.transform, "zaixianjiangli", out game.zaixianjiangliPlane);
        ad.zaixianjiangliLingqu = Blank.ui("zaixianjiangliLingqu", online).AddComponent<Image>();
        ad.zaixianjiangliShipinLingqu = Blank.ui("zaixianjiangliShipinLingqu", online);
        Transform twice = dialog(hud.transform, "shuangbeijiangli", out game.shuangbeijiangliPlane);
        game.shoujijinbiText = Blank.ui("shoujijinbiText", twice).AddComponent<Text>();
        game.shoujijinbix2Text = Blank.ui("shoujijinbix2Text", twice).AddComponent<Text>();
        Transform hero = dialog(hud.transform, "heroJiesuo", out game.heroJiesuoPlane);
        game.jiesuoIconImage = Blank.ui("jiesuoIconImage", hero).AddComponent<Image>();
        game.jiesuoInfoImage = Blank.ui("jiesuoInfoImage", hero).AddComponent<Image>();
        game.jiesuoGold = Blank.ui("jiesuoGold", hero);
        game.jiesuoRMB = Blank.ui("jiesuoRMB", hero);
        game.jiesuoPrice = Blank.ui("jiesuoPrice", hero).AddComponent<Text>();
        // mianfeiJiesuo keeps only its panel; the inner object dialog returns is not stored.
        dialog(hud.transform, "mianfeiJiesuo", out game.mianfeiJiesuoPlane);
        game.levelJiesuoIconImage = Blank.ui("levelJiesuoIconImage", dialog(hud.transform, "levelJiesuo", out game.levelJiesuoPlane)).AddComponent<Image>();
        // These four start hidden directly under the HUD, with no dialog wrapper.
        game.pojiluPlane = Blank.ui("pojiluPlane", hud.transform, false);
        game.zaixianjiangliPiaojinbi = Blank.ui("zaixianjiangliPiaojinbi", hud.transform, false);
        game.shuangbeijiangliPiaojinbi1 = Blank.ui("shuangbeijiangliPiaojinbi1", hud.transform, false);
        game.shuangbeijiangliPiaojinbi2 = Blank.ui("shuangbeijiangliPiaojinbi2", hud.transform, false);
        // fill runs after the explicit assignments, so only GameHUDControl fields still unset get
        // blanks, created under the HUD.
        Blank.fill(game);
        hud.AddComponent<WinScript>().shengliPanel = Blank.ui("shengliPanel", hud.transform, false);
        var pause = hud.AddComponent<PauseScript>();
        // The assignment inside the argument sets pauseObj before fill runs, and passing the
        // dialog object puts PauseScript's remaining blanks inside the pause dialog.
        Blank.fill(pause, pause.pauseObj = dialog(hud.transform, "pause", out pause.pausePanel));
        var pingju = hud.AddComponent<PingjuScript>();
        pingju.pingjuObj = dialog(hud.transform, "pingju", out pingju.pingjuPanel);
        var grab = hud.AddComponent<QiangjinbiScript>();
        // QiangjinbiScript's blanks go inside its dialog; the script keeps only the panel.
        Blank.fill(grab, dialog(hud.transform, "qiangjinbi", out grab.goldPanel));
        counters(hud.transform);
    }

    /// <summary>A trigger (or solid) box tagged as the code tests for.</summary>
    static GameObject box(GameObject g, string tag, bool trigger, Vector3 center, Vector3 size)
    {
        // The trigger flag chooses trigger overlap or a solid hit: hazards, coins and flags are
        // triggers, while PlayerDeadCollider and ShopRole are solid.
        var b = g.AddComponent<BoxCollider>();
        b.isTrigger = trigger;
        b.center = center;
        b.size = size;
        g.tag = tag;
        return g;
    }

    /// <summary>
    /// Unlike Blank.ui, this makes a plain Transform object for world-space pieces; a null parent
    /// leaves it at the root.
    /// </summary>
    static GameObject child(string name, Transform parent, bool active = true)
    {
        var g = new GameObject(name);
        g.transform.SetParent(parent, false);
        g.SetActive(active);
        return g;
    }

    /// <summary>An art-only prefab (effect, digit, tip): only cloned by Instantiate.</summary>
    static GameObject fx(string name) => Engine.prefab(new GameObject(name));
}
