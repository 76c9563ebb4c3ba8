/*
 * Base for level hazards: subclasses override the empty hooks for switching on or off, pausing,
 * attacks and acting, while Drop is shared. Drop runs only once until InitBase clears isDropDown.
 * It disables every BoxCollider on this object, pushes the Rigidbody with OrganDropForce, frees
 * gravity and all axes, and after 10 seconds locks every position and rotation.
 */
using UnityEngine;

public class OrganBase : MonoBehaviour
{
	[HideInInspector]
	public bool isActivation;//是否开启
	public OrganType m_curType;
	public Transform ShoutDownTran; // DropBox中心
	public Vector3 OrganDropForce;//下落的力

	private Rigidbody organRigidbody;
	private bool isDropDown;

	BoxCollider[] organBaseBoxColliders;

	public virtual void InitBase ()
	{
		isDropDown = false;
	}

	public virtual void setActivation ()
	{

	}

	public virtual void setDeactivation ()
	{

	}

	/// <summary>
	/// CameraControl calls this when its organ visit reaches the viewpoint with isOpenOrgan true,
	/// and deactivation otherwise.
	/// </summary>
	public virtual void activation ()
	{

	}

	public virtual void deactivation ()
	{

	}

	public virtual void setPlay ()
	{

	}

	public virtual void setPause ()
	{
	}

	public virtual void UnderAttack (int att, float dis, Vector2 attPower, bool isDir)
	{

	}

	public virtual void act ()
	{
	}

	public enum OrganType
	{
		Dici,
		Axe,
		Fir,
		xianrenzhang,
		guanzi}

	public virtual void Drop ()
	{
		if (isDropDown)
		{
			return;
		}
		organBaseBoxColliders = GetComponents<BoxCollider> ();
		for (int i = 0; i < organBaseBoxColliders.Length; i++)
		{
			organBaseBoxColliders [i].enabled = false;
		}
		isDropDown = true;
		OrganDropForce.Set (OrganDropForce.x * 1f, OrganDropForce.y, OrganDropForce.z);
		// Requires a Rigidbody on the same object.
		organRigidbody = GetComponent<Rigidbody> ();
		organRigidbody.AddForce (OrganDropForce, ForceMode.Force);
		organRigidbody.useGravity = true;
		organRigidbody.isKinematic = false;
		organRigidbody.constraints = RigidbodyConstraints.None; // 刚体上不要有任何约束 坠落 （原本是123456都被锁定了）
		Invoke ("FreezeRigibody", 10); // 10秒后调用FreezeRigibody函数
		if (ShoutDownTran) { // 若ShoutDownTran存在
		} else {
			Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!  " + name + " oranBase.shoutDown is null!");
		}
	}

	void FreezeRigibody() {
		organRigidbody.constraints = RigidbodyConstraints.FreezeAll; // 锁定全部位置和旋转
	}
}
