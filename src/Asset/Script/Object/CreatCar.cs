using UnityEngine;

public class CreatCar : MonoBehaviour {
	public GameObject car;  // 预制体，用来创建车
	// Use this for initialization
	void Start () {
		// 0.0f(每隔5.0f时间)(调用InitCar函数)
		InvokeRepeating ("InitCar", 0.0f, 5.0f);

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Invoked by name, so renaming this breaks the timer silently. Spawns face 180 degrees on y
	/// and stay parented here.
	/// </summary>
	void InitCar() {
		if (car && !MyPlayer.myPlayer.is_death) { // 若跑车不为空
			GameObject carr = Instantiate (car, transform.position, Quaternion.identity) as GameObject; // 实例化，把汽车Clone出来
			carr.transform.localEulerAngles = new Vector3 (0, 180.0f, 0); // 车的朝向
			carr.transform.parent = transform; // 父对象
		}
	}
}
