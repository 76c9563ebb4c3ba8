/*
 * Spins its object about the up axis at a rate that drops by 1 each frame from 3000 until clamped
 * at 0. On a collision whose first contact is with a collider not tagged Player, it pushes its own
 * body along the contact normal and the other body, if it has one, the opposite way.
 */
using UnityEngine;

public class tuoluoTest : MonoBehaviour
{
	private void Start()
	{
		this.cController = base.GetComponent<CharacterController>();
		this.tuoluo2 = this.tf_tl.gameObject.GetComponent<tuoluo2Test>();
		this.rDoby = base.GetComponent<Rigidbody>();
	}
	
	private void Update()
	{
		this.speed -= 1f;
		if (this.speed < 0f)
		{
			this.speed = 0f;
		}
		// Rotate takes degrees, and scaling by deltaTime makes speed a per-second rate.
		base.transform.Rotate(Vector3.up * this.speed * Time.deltaTime);
	}
	
	private void OnCollisionEnter(Collision collision)
	{
		ContactPoint contactPoint = collision.contacts[0];
		if (contactPoint.otherCollider.tag != "Player")
		{
			this.velocity.Set(this.velocity.x, this.velocity.y, -10f);
			// Forces are applied once per collision, 500 to this body and 400 in reverse to the
			// other.
			contactPoint.thisCollider.gameObject.GetComponent<Rigidbody>().AddForce(contactPoint.normal * 500f);
			Rigidbody otherBody = contactPoint.otherCollider.gameObject.GetComponent<Rigidbody>();
			if (otherBody != null)
			{
				otherBody.AddForce(-contactPoint.normal * 400f);
			}
			Debug.Log("自身碰撞器" + contactPoint.thisCollider.name);
			Debug.Log("对方碰撞器" + contactPoint.otherCollider.name);
		}
	}
	
	public float speed = 3000f;
	
	private float angleX;
	
	private float angleY;
	
	private bool isStop;
	
	private Rigidbody rDoby;
	
	private CharacterController cController;
	
	public Transform tf_tl;
	
	private tuoluo2Test tuoluo2;
	
	private Vector3 velocity;
}
