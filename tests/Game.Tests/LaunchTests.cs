using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LaunchTests : PlayerTest
{
    class Probe : MonoBehaviour
    {
        public static List<string> calls = new List<string>();
        void Awake() { calls.Add("Awake"); }
        void Start() { calls.Add("Start"); }
        void Update() { if (!calls.Contains("Update")) calls.Add("Update"); }
    }

    [Fact]
    public void LoadNewLevelGoesThroughTheLoadingSceneToTheNamedScene()
    {
        Probe.calls.Clear();
        LoadingHUDControl loading = null;
        Engine.registerScene("LoadingHUD", () =>
        {
            loading = new GameObject("LoadingHUD").AddComponent<LoadingHUDControl>();
            loading.jindutiao = new GameObject("jindutiao").AddComponent<Image>();
            loading.pig = new GameObject("pig").AddComponent<Image>();
            loading.Tips = new GameObject("Tips").AddComponent<Text>();
        });
        Engine.registerScene("LobbyHUD", () => new GameObject("lobby").AddComponent<Probe>());

        LoadLevel.loadNewLevel(LoadLevel.SceneName.LobbyHUD.ToString());
        Engine.step(0.02f);
        Assert.Equal("LoadingHUD", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.StartsWith("温馨提示：", loading.Tips.text);
        Assert.Empty(Probe.calls);

        run(0.5f);
        Assert.Equal("LobbyHUD", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.True(loading == null);
        Assert.Equal(new[] { "Awake", "Start", "Update" }, Probe.calls);
    }
}
