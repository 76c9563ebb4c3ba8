using UnityEngine;

/// <summary>
/// 公共数据：碰撞标签和账号信息
/// </summary>
public class MyData {
	/// <summary>
	/// 物体标签（GameObject.tag 与枚举名相同）
	/// </summary>
	public enum Tag {
		Flag,            // 旗子（存档点）
		Car,             // 汽车
		TNT,             // 炸弹
		DianWang,        // 电网
		ShiRenHua,       // 食人花
		BuShouJia,       // 捕兽夹
		JiBi,            // 金币
		Gap,             // 深坑
		TanHuang,        // 弹簧
		DaoJu,           // 道具
		PlayerFallenBox  // 主角死亡后的碰撞盒子
	}

	/// <summary> 用户ID </summary>
	public static string myUid;
	/// <summary> 游戏ID </summary>
	public static string gameUid;
	/// <summary> 渠道ID </summary>
	public static string gameCid;
	/// <summary> 游戏版本 </summary>
	public static string gameVer;
	/// <summary> 运营商 </summary>
	public static string merchant;
}
