// The host example's scenes: one builder per scene name, with the real components the scripts reference.
// Start-up scenes here; the menus in ScenesMenus.cs; the levels and the game HUD in ScenesLevels.cs.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    public static void registerAll()
    {
        Engine.registerScene("Splash", splash);
        Engine.registerScene("GameStart", gameStart);
        Engine.registerScene("LoadingHUD", loadingHUD);
        registerMenus();
        registerLevels();
    }

    static partial void registerMenus();
    static partial void registerLevels();

    /// <summary>The first scene: GameStartLaunch shows its splash for 3 s and loads GameStart.</summary>
    static void splash()
    {
        var launch = new GameObject("GameStartLaunch").AddComponent<GameStartLaunch>();
        launch.obj = Blank.ui("splash", launch.transform, false);
    }

    /// <summary>FrameworkInit and, on its kept object, the game's managers.</summary>
    static void gameStart()
    {
        var go = new GameObject("FrameworkInit");
        var init = go.AddComponent<FrameworkInit>();
        init.startScene = LoadLevel.SceneName.StartHUD;
        init.isShowGuide = false;
        go.AddComponent<GameBean>();
        var data = go.AddComponent<GameData>();
        data.heroObj = Resources.Load<heroData>("Data/heroData");
        data.goldObj = Resources.Load<goldData>("Data/goldData");
        data.levelObj = Resources.Load<levelData>("Data/levelData");
        data.zaixianjiangli = new[] { 3, 5, 10, 15, 20 };
        data.shoujijinbi = 100;
        data.lianxusiwang = 3;
        data.weikanguanggao = 3;
        Blank.fill(data);
        var music = Blank.fill(go.AddComponent<Music>());
        music.MusicSource = go.AddComponent<AudioSource>();
        music.ss = go.AddComponent<SoundRes>();
        go.AddComponent<SdkControl>();
        go.AddComponent<MyHttp>();
        var tips = go.AddComponent<MyTips>();
        tips.tipsObj = Blank.ui("tips", go.transform);
        tips.tipsText = tips.tipsObj.AddComponent<Text>();
        go.AddComponent<AudioController>();
    }

    static void loadingHUD()
    {
        Blank.fill(new GameObject("LoadingHUD", typeof(RectTransform)).AddComponent<LoadingHUDControl>());
    }
}
