/*
 * Timing settings read by CameraControl's organ visit; Awake hides the first child.
 */
using UnityEngine;

public class LookOrganControl : MonoBehaviour
{
	public float waitPlayerTimeMax = 1, waitOrganTimeMax = 1, moveToOrganTimeMax = 1, moveBackPlayerTimeMax = 1;

	void Awake ()
	{
		transform.GetChild (0).gameObject.SetActive (false);
	}
}
