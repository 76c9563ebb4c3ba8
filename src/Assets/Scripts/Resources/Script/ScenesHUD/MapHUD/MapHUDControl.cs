/*
 * Controls the map screen. On Start it sets the shared music flag and additively loads the "Map3d"
 * scene. Escape on Android, back() and backUp() all return to the LobbyHUD scene. startGame sets
 * the next flag and loads the chosen level 0.1 seconds later. Once next is set, every later start
 * or back request on this component is ignored, because nothing here clears it.
 */
using UnityEngine;
using LitJson;

public class MapHUDControl : MonoBehaviour {
	
	private static MapHUDControl _instance;
	public static  MapHUDControl Instance
	{
		get
		{
			if (_instance == null) 
			{
				_instance = new MapHUDControl();
			}
			return MapHUDControl._instance;
		}
	}
	public void Awake()
	{
		_instance = this;
	}
	public Transform parent;

	System.Random rand;
	
	void Start () {
		init ();
	}

	void Update() {
		if(Application.platform != RuntimePlatform.Android)
			return;
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			back ();
		}
	}
	
	private void init() {
		if (!StartHUDControl.musicOpen) {
			StartHUDControl.musicOpen = true;
		}
		rand = new System.Random();
		LoadLevel.loadLevelAdd ("Map3d");
	}

	public void openShop(int id){
		switch (id) {
		case 0:
			Shop.Instance.openShop (0);
			break;
		case 1:
			Shop.Instance.openShop (1);
			break;
		}
	}

	public void openLibao(int id){
		switch (id) {
		case 0:
			Libao.Instance.openLibao(0);
			break;
		case 1:
			break;
		}
	}
	
	bool next;
	public void startGame() {
		if (next) {
			return;
		}
		next = true;
		// The delay runs through Invoke by name, so renaming startGame1 breaks the call without
		// any compile error.
		Invoke ("startGame1",0.1f);
	}

	private void startGame1() {
		// Progress values 1 and 2 count as an unfinished guide and are reset to 0. For example, 2
		// becomes 0 and then leads to the guide level whenever isShowGuide is true.
		if (GameData.guideProgress < 3) {
			GameData.guideProgress=0;
		}
		if (FrameworkInit.Instance.isShowGuide && GameData.guideProgress == 0) {
			LoadLevel.loadLevel ("Level_0_00");
		} else {
			// The scene name comes from levelID, which LevelScript.OpenLevelPanel sets. A levelID
			// of 4 loads "Level0_4".
			LoadLevel.loadLevel ("Level0_" + GameData.levelID);
		}
		SaveData.save ();
	}

	public void back() {
		if (next) {
			return;
		}
		LoadLevel.loadNewLevel(LoadLevel.SceneName.LobbyHUD.ToString());
	}
	
	public void backUp() {
		if (next) {
			return;
		}
		LoadLevel.loadNewLevel(LoadLevel.SceneName.LobbyHUD.ToString());
	}
}
