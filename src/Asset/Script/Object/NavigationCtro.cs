using UnityEngine;

public class NavigationCtro : MonoBehaviour {
	public GameObject navigation;  // 引导（GameObject类）
	// Use this for initialization
	void Start () {
		// Any nonzero FirstPlay hides the guide.
		if (GameData.FirstPlay == 0) { // 若游戏之前没玩过（值为0）
			navigation.SetActive (true); // 激活引导
		} else {
			navigation.SetActive (false);
		}
	}
	
	// Update is called once per frame
	void Update () {

	}

}
