using UnityEngine;


public class JiTest : MonoBehaviour {
	public JiTest(){
		
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Logs names of what this object's CharacterController or trigger touches.
	/// </summary>
	void OnControllerColliderHit(ControllerColliderHit hit){
		Debug.Log (hit.gameObject.name);
	}
	void OnTriggerEnter(Collider other){
		Debug.Log (other.gameObject.name);
	}
}
