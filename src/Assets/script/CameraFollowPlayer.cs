using UnityEngine;

/// <summary>
/// Keeps the camera at a fixed height and follows the target only on x and z.
/// </summary>
public class CameraFollowPlayer : MonoBehaviour {
	public Transform target;
	private Vector3 offset;
	// Use this for initialization
	void Start () {
		// The offset is taken once, so target must be assigned before Start.
		offset = target.position - transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = new Vector3(target.position.x - offset.x, transform.position.y, target.position.z - offset.z);
	}
}
