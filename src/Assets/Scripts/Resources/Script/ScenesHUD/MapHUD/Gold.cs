/*
 * Shows the gold total and animates it toward each new value. setGold updates GameData.gold at
 * once and saves, then Update steps the displayed value toward the total by one-twentieth of the
 * change per frame, with a minimum step of 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gold : MonoBehaviour {
	private static Gold _instance;
	public static  Gold Instance
	{
		get
		{
			if (_instance == null) 
			{
				_instance = new Gold();
			}
			return Gold._instance;
		}
	}
	public void Awake()
	{
		_instance = this;
	}
	
	public Text text;
	int gold;
	int addGold;
	// Use this for initialization
	void Start () {
		updateText (GameData.gold);
	}
	
	// Update is called once per frame
	void Update () {
		if (text != null && addGold!=0) {
			if (gold<GameData.gold) {
				// Each step is clamped to the total so the count stops exactly on it.
				gold += addGold;
				if (gold >= GameData.gold) {
					gold = GameData.gold;
				}
				text.text = gold + string.Empty;
			} else if (gold > GameData.gold) {
				gold -= addGold;
				if (gold<=GameData.gold) {
					gold = GameData.gold;
				}
				text.text = gold + string.Empty;
			}
		}
	}
	
	public void updateText(int num) {
		if (text != null) {
			text.text =  num + string.Empty;
		}
	}
	
	public void setGold(int num) {
		gold = GameData.gold;
		GameData.gold += num;
		if (gold<GameData.gold) {
			addGold=(GameData.gold-gold)/20;
			if (addGold<1) {
				addGold=1;
			}
		}else if (gold > GameData.gold) {
			// Example: a display of 1000 with num -30 gives a total of 970 and a step of 30/20 =
			// 0, raised to 1, so the count takes 30 frames.
			addGold=(gold-GameData.gold)/20;
			if (addGold<1) {
				addGold=1;
			}
		}
		SaveData.save ();
	}
}
