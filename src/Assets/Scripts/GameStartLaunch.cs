/*
 * Shows obj as a splash, keeps this GameObject alive across scene loads, and waits three seconds.
 * It then starts loading startScene asynchronously by its enum name and hides obj. Awake stores
 * the latest instance in the static field.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;

public class GameStartLaunch : MonoBehaviour
{
    public static GameStartLaunch instance;
    public LoadLevel.SceneName startScene = LoadLevel.SceneName.GameStart;
    public GameObject obj;
    AsyncOperation async;

    public void Awake()
    {
        instance = this;
    }
    // Use this for initialization
    void Start()
    {
        obj.SetActive(true);
        DontDestroyOnLoad (gameObject);		
        StartCoroutine(Launch());
    }
    IEnumerator Launch()
    {
        yield return new WaitForSeconds(3);
        async = SceneManager.LoadSceneAsync(startScene.ToString());
        obj.SetActive(false);
        yield return async;
    }
}
