using UnityEngine;

/// <summary>
/// Shared static tuning values. Changing one at runtime affects every reader.
/// </summary>
public class DebugVariable {

	public static float maxRotetSpeed = 3000;
	//持续转盘旋转最大速度
	
	public static float minRotateSpeed =1000;
	//持续转盘旋转最小速度
	
	public static float deadRotateSpeed = 0;
	//持续转盘旋转死亡速度
	
	
	public static float maxIncline = 10;
	//斜坡最大坡度值
	
	public static float deadIncline = 55;
	//斜坡死亡临界值
	
	
	public static float deadTime = 2;
	//落水死亡时间

	//背包收集最小速度
	public static float minSpeed = 0;
	
	//切割绳子扣除速度
	public static float cutBeltSpeed = 2;
	
	//摇杆加速
	public static float joysSpeed = 8;
	
	//道具加速
	public static float skillSpeed =15;
	
	//道具吸取背包加速
	public static float addBeltSpeed = 20;
	
	//速度平滑属性
	public static float speedDamp = 0.2f;


	//血量最大值
	public static float maxHp = 100;
	//血量最小值
	public static float minHp = 0;
	//权值最大值
	public static int maxPower = 1000;
	//权值最小值
	public static int minPower = 0;
	//摆件加血
	public static int defenPower = 20;
	//摆件倍数
	public static int defenFactor = 1;
	//陷阱扣血
	public static int attackPower = 25;
	//陷阱倍数
	public static int attackFactor = 1;
	//挡板数值
	public static float shieldFactor = 0.5f;
	//传送带移动倍数
	public static int moveFactor = 1;
	//道具收集气球的时候给的力度
	public static Vector3 propPower = new Vector3(0,0,30);
	//撞墙给的力
	public static float wallPower = 20;
}
