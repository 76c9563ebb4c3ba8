/*
 * Runs the level-info popup. OpenLevelPanel stores the chosen id in GameData.levelID, which
 * MapHUDControl later uses to build the scene name. It then pops the panel in. The public open
 * flag is true from the opening call until the close tween finishes.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class LevelScript : MonoBehaviour {

	private static LevelScript _instance;
	public static  LevelScript Instance
	{
		get
		{
			if (_instance == null) 
			{
				_instance = new LevelScript();
			}
			return LevelScript._instance;
		}
	}
	public void Awake()
	{
		_instance = this;
	}
	public GameObject levelInfoPanel;
	public Transform levelInfoObj;
	
	/// <summary>
	/// Because open changes only when the close tween ends, it stays true while the panel is
	/// shrinking.
	/// </summary>
	public bool open;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// levelID is written before the panel shows, so starting the game from the panel uses this id.
	/// </summary>
	public void OpenLevelPanel(int id) {
		open = true;
		GameData.levelID = id;
		levelInfoPanel.SetActive(true);
		levelInfoObj.localScale = Vector3.zero;
		levelInfoObj.DOScale(1, 0.3f).SetEase(Ease.OutBack);
		initLevelInfo();
	}
	
	public void CloseLevelPanel() {
		levelInfoObj.DOScale(0, 0.3f).SetEase(Ease.InBack).OnComplete(CloseLevelPanel1);
	}
	
	void CloseLevelPanel1() {
		open = false;
		levelInfoPanel.SetActive(false);
	}

	void initLevelInfo() {
	}

	public void buyItem(int id){
		SaveData.save ();
	}

	public void setBuyButton(int id) {
	}
}
