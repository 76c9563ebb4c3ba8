/*
 * Shows the player's diamond total and counts it up or down to the new value. setDiamond changes
 * GameData.diamond at once and saves, then stores a per-frame step. Update moves the displayed
 * number toward the total by that step until the two match.
 */
using UnityEngine;
using UnityEngine.UI;

public class Diamond : MonoBehaviour {
	private static Diamond _instance;
	public static  Diamond Instance
	{
		get
		{
			if (_instance == null) 
			{
				_instance = new Diamond();
			}
			return Diamond._instance;
		}
	}
	public void Awake()
	{
		_instance = this;
	}
	
	public Text text;
	int diamond;
	int addDiamond;
	// Use this for initialization
	void Start () {
		updateText (GameData.diamond);
	}
	
	// Update is called once per frame
	void Update () {
		// The step keeps its last value after the count finishes, and the equality check then
		// stops further changes. Before the first setDiamond the step is 0, so Update does
		// nothing.
		if (text != null && addDiamond!=0) {
			if (diamond<GameData.diamond) {
				diamond += addDiamond;
				// The last step is clamped so the count never passes the saved total.
				if (diamond >= GameData.diamond) {
					diamond = GameData.diamond;
				}
				text.text = diamond + string.Empty;
			} else if (diamond > GameData.diamond) {
				diamond -= addDiamond;
				if (diamond<=GameData.diamond) {
					diamond = GameData.diamond;
				}
				text.text = diamond + string.Empty;
			}
		}
	}

	public void updateText(int num) {
		if (text != null) {
			text.text =  num + string.Empty;
		}
	}
	
	public void setDiamond(int num) {
		diamond = GameData.diamond;
		GameData.diamond += num;
		if (diamond<GameData.diamond) {
			// Example: display at 100 and num 50 gives a total of 150 and a step of 50/20 = 2, so
			// 25 frames. A change under 20 makes the step 1.
			addDiamond=(GameData.diamond-diamond)/20;
			if (addDiamond<1) {
				addDiamond=1;
			}
		}else if (diamond > GameData.diamond) {
			addDiamond=(diamond-GameData.diamond)/20;
			if (addDiamond<1) {
				addDiamond=1;
			}
		}
		SaveData.save ();
	}
}
