/*
 * Bootstraps the app: the first instance becomes the static Instance and survives scene loads,
 * fixes quality level and frame rate, and picks a platform-specific download folder. 0.1 seconds
 * later it loads either the configured start scene or, when isGame is set, the level scene built
 * from GameData.levelID.
 */
using UnityEngine;

public class FrameworkInit : MonoBehaviour {
	public static FrameworkInit Instance;
	public bool isNet=true;
	public bool isNetLog=false;
	public bool isSvnSave=true;
	/// <summary>
	/// 是否显示指导
	/// </summary>
	public bool isShowGuide=true;
	public bool isOpenAllLevel=false;

	public bool isSingleGame=false;
	public bool isGame = false;
	public static float gravity = 45f;

	public static float dTime = 0.022f;


	public LoadLevel.SceneName startScene;
	
	public static string downPath;
	
	void Awake(){
		Instance = this;
		Debug.logger.logEnabled = true;
		DontDestroyOnLoad(gameObject);
		QualitySettings.SetQualityLevel (3);
		init ();
	}
	public void Start(){
		Application.targetFrameRate = 45;
	}
	void init(){
		// next runs after a 0.1 s delay. With isGame true and GameData.levelID 3 it loads scene
		// "Level0_3".
		this.Invoke("next",0.1f);

		if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			downPath = Application.dataPath + "/Resources/DownLoad/";
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			downPath = Application.persistentDataPath + "/";
		}
		Debug.Log("hud");
	}
	private void next(){
		Debug.Log ("isGameisGameisGameisGameisGameisGame====" + isGame);
 		if(!isGame){
 			LoadLevel.loadNewLevel (startScene.ToString ());	
 		}else{
 			LoadLevel.loadNewLevel ("Level0_" + GameData.levelID);	
 		}
 	}
}
