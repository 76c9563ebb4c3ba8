using UnityEngine;

public class JudgePlayerEnter : MonoBehaviour {
	public GameObject Tx_caizhong;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Spawns the effect 0.1 above this object and removes it after 2 seconds. Tx_caizhong must be
	/// assigned.
	/// </summary>
	public void CreatTx_caizhong(){
		GameObject effect = Instantiate(Tx_caizhong) as GameObject;
		effect.transform.position = new Vector3 (transform.position.x, transform.position.y + 0.1f, transform.position.z);
		Destroy (effect, 2);
	}
}
