/*
 * Each frame lowers angle by 0.1 and, while it stays at least 1, adds it to the yaw, so turning
 * slows to a stop.
 */
using UnityEngine;

public class tuoluo2Test : MonoBehaviour
{
	private void Start()
	{
	}
	
	private void Update()
	{
		this.angle += this.offSet;
		if (this.angle < 1f)
		{
			this.angle = 0f;
		}
		else
		{
			float y = base.transform.eulerAngles.y + this.angle;
			base.transform.localRotation = Quaternion.Euler(0f, y, 0f);
		}
	}
	
	[HideInInspector]
	public float angle = 100f;
	
	private float offSet = -0.1f;
}
