/*
 * Sets world rotation to zero every frame, keeping this object level while any parent rotates.
 */
using UnityEngine;

public class Lift3ItemControl : MonoBehaviour {
	public void Awake(){
		
	}
	void Update(){
		transform.rotation = Quaternion.Euler (0, 0, 0);
	}
	public void OnTriggerEnter (Collider other) {
		
	}
	public void OnTriggerExit (Collider other) {
		
	}
}
