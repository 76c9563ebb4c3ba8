/*
 * On Start this component sets the shared static musicOpen flag, hides the more-games object and
 * additively loads the "Start3d" scene. On Android only, Escape opens the quit dialog in
 * TuichuScript. enter() sends a player whose guideProgress is 0 to the "Level_0_00" scene and
 * every other player to the LobbyHUD scene.
 */
using UnityEngine;

public class StartHUDControl : MonoBehaviour {

	private static StartHUDControl _instance;
	public static  StartHUDControl Instance
	{
		get
		{
			if (_instance == null) 
			{
				_instance = new StartHUDControl();
			}
			return StartHUDControl._instance;
		}
	}
	public void Awake()
	{
		// Instance returns this scene object only after Awake has run, so other scripts should
		// reach it from Start or later.
		_instance = this;
	}
	
	public Transform parent;
	public GameObject gengduoyouxi;

	public static bool musicOpen;

	// Use this for initialization
	void Start () {
	
		init ();
	}
	void Update() {
		if(Application.platform != RuntimePlatform.Android)
			return;
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			TuichuScript.Instance.OpenTuichu();
		}
	}
	
	private void init() {
		if (!musicOpen) {
			musicOpen = true;
		}
		gengduoyouxi.SetActive (false);
		uiCome ();
	}
	private void uiCome() {
		LoadLevel.loadLevelAdd( "Start3d");
	}
	private void uiOut() {
		GoToLobby ();
	}

	public void openGengduoyouxi(){
		SdkControl._Instance.linkMoreGame ();
	}
	public void enter() {
		if (GameData.guideProgress == 0) {
			LoadLevel.loadLevel ("Level_0_00");
		} else {
			uiOut ();
		}
	}

	public void GoToLobby() {
		LoadLevel.loadNewLevel(LoadLevel.SceneName.LobbyHUD.ToString());
	}
}
