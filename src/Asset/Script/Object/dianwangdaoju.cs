/*
 * While a PlayerFallenBox-tagged collider stays in this trap's trigger, each physics step passes 0
 * and the trap to MyPlayer.myPlayer.setDeadForCollHitBox; CreatElectricSmogEffect shows smoke 0.1
 * above for 2 s.
 */
using UnityEngine;

public class dianwangdaoju : MonoBehaviour {
	public GameObject dianwangtexiao;  // 触电冒烟特效

	public void CreatElectricSmogEffect() {
		GameObject smogTexiao = Instantiate(dianwangtexiao) as GameObject; // 创建触电冒烟特效
		smogTexiao.transform.position = new Vector3(transform.position.x, transform.position.y + 0.1f, transform.position.z); // 特效定位
		smogTexiao.SetActive(true); // 显示特效
		Destroy(smogTexiao, 2); // 销毁特效
	}

	public void OnTriggerStay(Collider other) { // 碰撞
		if (other.tag == MyData.Tag.PlayerFallenBox.ToString()) {
			MyPlayer.myPlayer.setDeadForCollHitBox(0, gameObject);
		}
	}
}
