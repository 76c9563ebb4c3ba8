using UnityEngine;

/// <summary>
/// 标志
/// </summary>
public class DataSign {//代码传的标志位
	// 角色位置
	public struct RolePos {
		/// <summary>
		/// These fields carry no access modifier, so they are private to RolePos.
		/// </summary>
		Vector3 dirction;
		float moveSpeed;
		float expediteSpeed;
	}
	public static int RolePosCode = 0;
}
