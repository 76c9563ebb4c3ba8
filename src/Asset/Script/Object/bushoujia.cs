using UnityEngine;

public class bushoujia : MonoBehaviour {
	private Animation animation;  // 动画组件
	public GameObject bushoujiatexiao; // 收回特效
	// Use this for initialization
	void Start () {
		// Cached in Start; calling CreatTrapEffect before Start would find it null.
		animation = GetComponent<Animation> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void CreatTrapEffect() {
		animation.Play ("attack"); // 动画组件播放动画
		animation.PlayQueued ("attack01"); // 动画组件播放动画
		GameObject trapTexiao = Instantiate(bushoujiatexiao) as GameObject; // 创建宝箱收回特效
		trapTexiao.transform.position = new Vector3(transform.position.x, transform.position.y + 0.1f, transform.position.z); // 特效定位
		Destroy(trapTexiao, 2); // 销毁特效
	}

	public void OnTriggerStay(Collider other) { // 碰撞
		// Stay fires every physics step while overlapping, so setDeadForCollHitBox may be called
		// repeatedly.
		if (other.tag == MyData.Tag.PlayerFallenBox.ToString()) {
			MyPlayer.myPlayer.setDeadForCollHitBox(2, gameObject);
		}
	}
}
