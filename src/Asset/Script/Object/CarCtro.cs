using UnityEngine;

public class CarCtro : MonoBehaviour {
	private Transform target; // 目标
	// Use this for initialization
	void Start () {
		Destroy (gameObject, 10); // 10秒后销毁
		target = GameObject.FindGameObjectWithTag ("Player").transform; // 查找目标（主角）
	}
	
	// Update is called once per frame
	void Update () {
		if (!MyPlayer.myPlayer.is_death) {
			transform.Translate (Vector3.forward * 10 * Time.deltaTime); // 车往前走
			// This check repeats every frame while the car is past the target on x and z and
			// within 8 units.
			if (transform.position.z > target.position.z && transform.position.x > target.position.x) { // 当车的z轴和x轴位置大于目标时
				if (Vector3.Distance (target.position, transform.position) < 8) { // 车与目标距离小于8
					for (int i = 0; i == 0; i++) {
						Music.Instance ().playSound ("sd_xs"); // 播放车的声音
					}
				}
			}
		} 
	}
}
