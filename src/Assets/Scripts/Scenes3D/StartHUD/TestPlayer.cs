/*
 * Start spins the rigidbody with a relative torque of 1000 about Y. Idle chains three steps: clamp
 * rotateVelocity.z at 0, spin and orbit the object around taget by ro degrees, then Stop. Stop
 * decays z by 0.1 per call, tilts the pitch and raises or lowers ro.
 */
using UnityEngine;

public class TestPlayer : MonoBehaviour {
	public playerPhysicsInfo playerInfo;

	public Rigidbody rig;
	public Vector3 taget;

	public float r=0.5f;
	public float ro = 2f;
	
	Show show;
	// Use this for initialization
	void Start () {
		rig.AddRelativeTorque(new Vector3(0,1000,0));
	}

	void Show(){
		Debug.Log ("DiaoYong");
	}

	// Update is called once per frame
	void Update () {
			
	}

	void Rotate(Vector3 rotate){
		transform.Rotate (rotate);
	}

	void Move(Vector3 taget){
		// The orbit centre is 0.2 units to the +x side of the target, and the object turns ro
		// degrees per call about world up.
		transform.RotateAround(taget+new Vector3(0.2f,0,0),Vector3.up, ro);
	}

	void Idle(){
		if (playerInfo.rotateVelocity.z < 0) {
			playerInfo.rotateVelocity.z=0;
		}
		Rotate(playerInfo.rotateVelocity);
		Move (taget);
		Stop ();
	}

	void Stop() {
		// While z is above 20, Stop changes nothing, so the decay starts only below that.
		if (playerInfo.rotateVelocity.z > 20) {
			return;
		}
		playerInfo.rotateVelocity.z -= 0.1f;
		// The pitch eases toward 40 + z. Example: z 10 gives a target of 50 degrees.
		transform.rotation = Quaternion.Euler(Vector3.Lerp(transform.eulerAngles, new Vector3(80-(40-playerInfo.rotateVelocity.z), transform.eulerAngles.y,transform.eulerAngles.z), Time.deltaTime));
		if (playerInfo.rotateVelocity.z > 0 && playerInfo.rotateVelocity.z < 10) {
			// Example: z 5 adds 0.35. Once ro passes 3 it jumps to 5, and outside 0 < z < 10 it
			// drops by 0.02 per call, never below 0.
			ro+=(40-playerInfo.rotateVelocity.z)/100;
			if(ro>3){
				ro = 5;
			}
		} else {
			ro-=0.02f;
		}
		if(ro<0){
			ro=0;
		}
	}
}
