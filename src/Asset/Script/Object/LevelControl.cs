using UnityEngine;

public class LevelControl : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Runs in Start, so this happens once per level object.
		LoadLevel.loadLevelAdd (LoadLevel.SceneName.GameHUD.ToString ()); // 叠加加载GameHUD场景
			
	}
	
	// Update is called once per frame
	public void Update () {
		
	}
}
