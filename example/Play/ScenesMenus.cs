// The host example's menu scenes: the start screen (+Start3d), the lobby, the map screen (+Map3d).
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static partial void registerMenus()
    {
        Engine.registerScene("StartHUD", startHUD);
        Engine.registerScene("Start3d", () => new GameObject("Start3d").AddComponent<Camera>());
        Engine.registerScene("LobbyHUD", lobbyHUD);
        Engine.registerScene("MapHUD", mapHUD);
        Engine.registerScene("Map3d", map3d);
    }

    /// <summary>The start screen and its quit dialog (hidden).</summary>
    static void startHUD()
    {
        var hud = new GameObject("StartHUD", typeof(RectTransform));
        Blank.fill(hud.AddComponent<StartHUDControl>());
        var tuichu = hud.AddComponent<TuichuScript>();
        tuichu.tuichuObj = dialog(hud.transform, "tuichu", out tuichu.tuichuPanel);
    }

    /// <summary>The lobby: the 3d maps and skins with their camera, the skin panel (hidden), the counters and the shop.</summary>
    static void lobbyHUD()
    {
        var hud = new GameObject("LobbyHUD", typeof(RectTransform));
        hud.AddComponent<LoadObj>();
        var lobby = hud.AddComponent<LobbyHUDControl>();
        lobby.camera3d = new GameObject("camera3d").AddComponent<Camera>();
        lobby.camera3d.transform.position = new Vector3(0, 6.8f, 2.5f);
        lobby.levelObj = new GameObject[3];
        for (int i = 0; i < 3; i++) lobby.levelObj[i] = new GameObject("map" + i);
        new GameObject("move").AddComponent<Move>();
        var skins = new GameObject("roles").AddComponent<RoleSkinCtro>();
        skins.roles = Blank.many<Transform>("role", 9, skins.transform);
        lobby.pifuObj = skins.roles.Select(r => r.gameObject).ToArray();
        lobby.mapNameSprite = Blank.many<Sprite>("mapName", 3, null);
        lobby.shoujiSprite = Blank.many<Sprite>("shouji", 3, null);
        lobby.jiesuoMapSprite = Blank.many<Sprite>("jiesuoMap", 2, null);
        // the map view (level) and the skin view (pifuPanel) hold what each shows
        lobby.level = Blank.ui("level", hud.transform);
        lobby.pifuPanel = Blank.ui("pifuPanel", hud.transform, false);
        lobby.levelJiantou = Blank.many<GameObject>("levelJiantou", 2, lobby.level.transform);
        lobby.heroJiantou = Blank.many<GameObject>("heroJiantou", 2, lobby.pifuPanel.transform);
        lobby.mapName = Blank.ui("mapName", lobby.level.transform).AddComponent<Image>();
        lobby.kaishi = Blank.ui("kaishi", lobby.level.transform);
        lobby.jiesuo = Blank.ui("jiesuo", lobby.level.transform);
        lobby.jiesuohaixu = Blank.ui("jiesuohaixu", lobby.level.transform);
        lobby.mapJiesuoNum = Blank.ui("mapJiesuoNum", lobby.jiesuo.transform).AddComponent<Text>();
        lobby.mapJiesuoImage = Blank.ui("mapJiesuoImage", lobby.jiesuo.transform).AddComponent<Image>();
        lobby.shoujiImage = Blank.ui("shoujiImage", lobby.level.transform).AddComponent<Image>();
        lobby.shoujiText = Blank.ui("shoujiText", lobby.level.transform).AddComponent<Text>();
        lobby.shezhiPanel = Blank.ui("shezhiPanel", hud.transform, false);
        lobby.dianjipiaojinbi = Blank.ui("dianjipiaojinbi", hud.transform, false);
        Blank.fill(lobby);
        var hero = hud.AddComponent<HeroScript>();
        hero.heroTypeSprite = Blank.many<Sprite>("heroType", 3, null);
        hero.buyTypeSprite = Blank.many<Sprite>("buyType", 2, null);
        hero.heroNameSprite = Blank.many<Sprite>("heroName", 9, null);
        hero.buyType = Blank.ui("buyType", lobby.pifuPanel.transform).AddComponent<Image>();
        hero.yuan = Blank.ui("yuan", hero.buyType.transform);   // shown with the money price's mark
        Blank.fill(hero, lobby.pifuPanel.transform);
        counters(hud.transform);
    }

    /// <summary>The map screen: level panel, sign-in, gift packs and notice, settings, CD key (all hidden), counters, shop.</summary>
    static void mapHUD()
    {
        var hud = new GameObject("MapHUD", typeof(RectTransform));
        Blank.fill(hud.AddComponent<MapHUDControl>());
        hud.AddComponent<KaiguanOpenControl>();
        var level = hud.AddComponent<LevelScript>();
        level.levelInfoObj = dialog(hud.transform, "levelInfo", out level.levelInfoPanel);
        var qiandao = hud.AddComponent<QiandaoScript>();
        qiandao.qiandaoObj = dialog(hud.transform, "qiandao", out qiandao.qiandaoPlane);
        var libao = hud.AddComponent<Libao>();
        libao.parent = hud.transform;
        libao.libaoPlane = Blank.ui("libaoPlane", hud.transform, false);
        var pack = Blank.ui("libao0", libao.libaoPlane.transform, false).transform;
        Blank.ui("close", pack).AddComponent<Image>();
        Blank.ui("shou", Blank.ui("buy", pack).AddComponent<Image>().transform);
        Blank.ui("quxiao", pack);
        Blank.ui("price", pack).AddComponent<Text>();
        libao.gonggaoObj = dialog(hud.transform, "gonggao", out libao.gonggaoPanel);
        libao.gonggaoText = Blank.ui("gonggaoText", libao.gonggaoObj).AddComponent<Text>();
        var shezhi = hud.AddComponent<Shezhi>();
        shezhi.shezhiObj = dialog(hud.transform, "shezhi", out shezhi.shezhiPanel);
        shezhi.yinyue = Blank.ui("yinyue", shezhi.shezhiObj).AddComponent<Toggle>();
        shezhi.yinxiao = Blank.ui("yinxiao", shezhi.shezhiObj).AddComponent<Toggle>();
        shezhi.guanyuText = Blank.ui("guanyuText", shezhi.shezhiObj).AddComponent<Text>();
        var duihuan = hud.AddComponent<Duihuan>();
        duihuan.duihuanObj = dialog(hud.transform, "duihuan", out duihuan.duihuanPanel);
        duihuan.cdkText = Blank.ui("cdkText", duihuan.duihuanObj).AddComponent<Text>();
        counters(hud.transform);
    }

    /// <summary>The map screen's 3d part: its camera and a level marker per map (OpenLevel reads its id from the name).</summary>
    static void map3d()
    {
        var map = new GameObject("Map3d").AddComponent<Camera>();
        for (int i = 0; i < 3; i++) Blank.ui(i.ToString(), map.transform).AddComponent<OpenLevel>();
    }

    /// <summary>The gold and diamond counters and the shop (hidden), one hot-sale mark per gold pack.</summary>
    static void counters(Transform hud)
    {
        Blank.fill(Blank.ui("gold", hud).AddComponent<Gold>());
        Blank.fill(Blank.ui("diamond", hud).AddComponent<Diamond>());
        var shop = Blank.ui("shop", hud).AddComponent<Shop>();
        shop.shopPlane = Blank.ui("shopPlane", shop.transform, false);
        shop.rexiao = Blank.many<GameObject>("rexiao", 4, shop.shopPlane.transform);
        Blank.fill(shop, shop.shopPlane.transform);
    }

    /// <summary>A hidden panel under parent holding the dialog object the script scales in and out.</summary>
    static Transform dialog(Transform parent, string name, out GameObject panel)
    {
        panel = Blank.ui(name + "Panel", parent, false);
        return Blank.ui(name + "Obj", panel.transform).transform;
    }
}
