/*
 * Switches scenes by name through SceneManager in three ways: it replaces the current scene, adds
 * one alongside it, or goes through LoadingHUD first. For the LoadingHUD route the target is kept
 * in the static sceneName, and a later loadNewLevel call overwrites it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 场景跳转
/// </summary>
public class LoadLevel
{
    /// <summary> 场景名 </summary>
    public enum SceneName
    {
        GameStart,
        StartHUD,
        LobbyHUD,
        MapHUD,
        GameHUD,
        LoadingHUD
    }

    /// <summary> 经过Loading界面要加载的场景名（LoadingHUDControl读取） </summary>
    public static string sceneName;

    /// <summary>
    /// 经过Loading界面加载场景：记住场景名，先进入LoadingHUD，由LoadingHUDControl异步加载
    /// </summary>
    public static void loadNewLevel(string name)
    {
        sceneName = name;
        Debug.Log("LoadLevel-->loadNewLevel: " + name);
        // The enum member's name is the scene name passed here, so renaming a SceneName member
        // breaks loading unless the scene is renamed too.
        SceneManager.LoadScene(SceneName.LoadingHUD.ToString());
    }

    /// <summary>
    /// 直接加载场景
    /// </summary>
    public static void loadLevel(string name)
    {
        Debug.Log("LoadLevel-->loadLevel: " + name);
        SceneManager.LoadScene(name);
    }

    /// <summary>
    /// 叠加加载场景
    /// </summary>
    public static void loadLevelAdd(string name)
    {
        Debug.Log("LoadLevel-->loadLevelAdd: " + name);
        SceneManager.LoadScene(name, LoadSceneMode.Additive);
    }
}
