/*
 * Start reads this GameObject's name as an integer level id (int.Parse throws if the name is not a
 * number), and open() passes that id to LevelScript's level panel.
 */
using UnityEngine;

public class OpenLevel : MonoBehaviour {
	private Transform mTransform;
	int id;
	// Use this for initialization
	void Start () {
		mTransform=this.transform;
		id = int.Parse (this.name);
	}


	public void open(){
		LevelScript.Instance.OpenLevelPanel (id);
	}
}
