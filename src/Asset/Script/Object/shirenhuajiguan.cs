/*
 * Spawns the assigned effect 0.1 above this object, shows it and destroys it after two seconds;
 * while a collider tagged PlayerFallenBox stays in its trigger, it passes 4 and this object to
 * MyPlayer.myPlayer.setDeadForCollHitBox.
 */
using UnityEngine;

public class shirenhuajiguan : MonoBehaviour {
	public GameObject shirenhuatexiao;  // 吞食特效

	public void CreatEatEffect() {
		GameObject eatTexiao = Instantiate(shirenhuatexiao) as GameObject; // 创建吞食特效
		eatTexiao.transform.position = new Vector3(transform.position.x, transform.position.y + 0.1f, transform.position.z); // 特效定位
		eatTexiao.SetActive(true); // 显示特效
		Destroy(eatTexiao, 2); // 销毁特效
	}

	public void OnTriggerStay(Collider other) { // 碰撞
		if (other.tag == MyData.Tag.PlayerFallenBox.ToString()) {
			MyPlayer.myPlayer.setDeadForCollHitBox(4, gameObject);
		}
	}
}
