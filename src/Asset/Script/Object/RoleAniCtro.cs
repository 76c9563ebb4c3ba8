using UnityEngine;

public class RoleAniCtro : MonoBehaviour {
	private Animator animator;  // 动画组件
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if (transform.localPosition.y < -9.8f) { // 物体y值小于-9.8f
			animator = GetComponent<Animator> ();  // 获取动画组件（这个挂载该脚本的物体的动画组件）
			// fullPathHash includes the layer, so the state must sit on Base Layer.
			if (animator.GetCurrentAnimatorStateInfo (0).fullPathHash == Animator.StringToHash ("Base Layer.FlyLoop")) // 动画情况匹配（匹配飞行循环）
				animator.SetTrigger ("Idle"); // 动画设为空闲
		}

	}

	/// <summary>
	/// Unity calls OnMouseUp only for objects with a Collider.
	/// </summary>
	public void OnMouseUp() { // 鼠标点击时
		
		animator = GetComponent<Animator> ();  // 获取动画组件（这个挂载该脚本的物体的动画组件）
			if (animator.GetCurrentAnimatorStateInfo (0).fullPathHash == Animator.StringToHash ("Base Layer.Idle")) // 动画情况匹配（空闲时）
				animator.SetTrigger ("Fly"); // 动画设为飞行

	}
}
