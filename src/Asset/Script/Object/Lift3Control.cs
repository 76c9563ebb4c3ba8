using UnityEngine;

public class Lift3Control : MonoBehaviour
{
	public float addRotation = 10;
	private float rotations;
	
	// Update is called once per frame
	void Update ()
	{
		// Degrees per second about z; 10 gives a full turn in 36 seconds.
		rotations += addRotation * Time.deltaTime;
		transform.rotation = Quaternion.Euler (0, 0, rotations);
	}
}
