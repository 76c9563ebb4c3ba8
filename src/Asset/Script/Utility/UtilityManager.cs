/*
 * Static math and text helpers. They cover a Vector3 text round trip with '>' separators,
 * polar-to-cartesian offsets and point-to-point angles in degrees, and a choice of turning
 * direction that first sorts angles into quadrants 1 to 4. RealXML returns null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Timers;


public class UtilityManager
{

	public static List<string> RealXML (string path)
	{
		return null;
	}
	/// <summary>
	/// Mathf.Round rounds each part to two decimals, with halves going to even; e.g. (1.234, 5.678,
	/// 2) becomes "1.23&gt;5.68&gt;2". Numbers are written in the current culture.
	/// </summary>
	public static string Vector3ToString(Vector3 vec) {
		return string.Empty + Mathf.Round(vec.x*100)/100 + '>' +
			Mathf.Round(vec.y*100)/100 + '>' +
			Mathf.Round(vec.z*100)/100;
	}
	public static Vector3 StringToVector3(string str) {
		// Expects at least three '>' separated parts. float.Parse reads with the current culture,
		// which matches Vector3ToString on the same machine, and throws on text it can't parse.
		string[] parts = str.Split ('>');
		return new Vector3 (float.Parse (parts [0]), float.Parse (parts [1]), float.Parse (parts [2]));
	}
	/**
	 * 求X位置 已知角度和半径
	 * Mathf.Cos()中的参数是三角函数的弧度数，不是角度
	 * 角度转弧度， angle * Mathf.PI/180 
	 * PI = 180度
	 **/
	public static float getX_(float angle,float r) {
		// Example: angle 60 with r 2 gives 2 * cos(60°) = 1.
		return Mathf.Cos(angle * Mathf.PI/180)* r;
	}
	/**
	 * 求Y位置 已知角度和半径
	 * Mathf.Sin()中的参数是三角函数的弧度数，不是角度
	 * 角度转弧度， angle * Mathf.PI/180 
	 * PI = 180度
	 **/
	public static float getY_(float angle,float r) {
		return Mathf.Sin(angle * Mathf.PI/180)* r;
	}
	/**
	 * 获取从点x1，y1 到x2，y2 的角度
	 **/
	public static float getAngle(float x1,float y1,float x2,float y2) {
		// Degrees from -180 to 180, measured from +x; from (0,0) to (0,1) gives 90.
		return UtilityManager.getAngle_radian(x1, y1, x2, y2)* 180 / Mathf.PI;
	}
	/**
	 * 求从点x1，y1 到x2，y2 的角度的弧度值
	 **/
	public static float getAngle_radian(float x1,float y1,float x2,float y2)
	{
		// Scaling both arguments by 1000 leaves the angle unchanged; equal points give 0.
		return Mathf.Atan2((y2 - y1)*1000, (x2 - x1)*1000);
	}

	/**
	 * 获取角度所在的象限
	 **/
	public static int getQuartile(float angle) {
		// 将角度变成  0 - 360度
		angle += 360;
		// Maps any angle from -360 upward into 0 to 360; C# % keeps the dividend's sign, so
		// anything below -360 stays negative and yields 0. Example: -90 becomes 270, quadrant 4,
		// while exactly 90 is quadrant 2.
		angle %= 360;
		if (angle >= 0 && angle < 90) {
			return 1;
		} else if (angle >= 90 && angle < 180) {
			return 2;
		} else if (angle >= 180 && angle < 270) {
			return 3;
		} else if (angle >= 270 && angle < 360) {
			return 4;
		}
		return 0;
	}
	/**
	 * 通过开始角度和结束角度判断
	 * 返回 0 角度差小于帧数速度值，不改变图像
	 * 返回1 正方向旋转 顺时针
	 * 返回-1 负方向旋转 逆时针
	 **/
	public static int getStartAngelToEndAngleType(float startAngle, float endAngle, float angleMax) {
		// 判断开始角度在那个象限，结束角度在那个象限
		int type = 0; // 0 1 -1
		
		// 将角度转换 0 ~ 360度 
		startAngle += 360;
		startAngle %= 360;
		
		// Result: 1 means the angle should increase and -1 that it should decrease, taking the
		// shorter way round. It is 0 only when both angles share a quadrant and differ by less
		// than angleMax, so 89 to 91 gives 1 whatever angleMax is.
		int oneAngleType = getQuartile(startAngle);

		endAngle += 360;
		endAngle %= 360;
		
		int otherAngleType = getQuartile (endAngle);
		// Adjacent quadrants have a fixed direction, while opposite quadrants compare the gap with
		// 180; start 350 with end 10 gives 1, going up through 360.
		if (otherAngleType == 1) { // 去的方向是在第一象限
			if (oneAngleType == 1) { // 当前象限是第一象限
				if(Mathf.Abs(endAngle - startAngle) < angleMax) {
					type = 0;
				} else if (endAngle > startAngle) {
					type = 1;
				} else {
					type = -1;
				}
			} else if (oneAngleType == 2) { // 当前象限是第二象限
				type = -1;
			} else if (oneAngleType == 3) { // 当前象限是第三象限
				// Example: start 200 with end 10 gives 190 > 180, so going up through 360 (170
				// degrees) is shorter and 1 is returned.
				if (startAngle - endAngle > 180) {
					type = 1;
				} else {
					type = -1;
				}
			} else if (oneAngleType == 4) { // 当前象限是第四象限
				type = 1;
			}
		} else if (otherAngleType == 2) { // 去的方向是在第二象限
			if (oneAngleType == 1) { // 当前象限是第一象限
				type = 1;
			} else if (oneAngleType == 2) { // 当前象限是第二象限
				if(Mathf.Abs(endAngle - startAngle) < angleMax) {
					type = 0;
				} else if (endAngle > startAngle) {
					type = 1;
				} else {
					type = -1;
				}
			} else if (oneAngleType == 3) { // 当前象限是第三象限
				type = -1;
			} else if (oneAngleType == 4) { // 当前象限是第四象限
				if (startAngle - endAngle > 180) {
					type = 1;
				} else {
					type = -1;
				}
			}
		} else if (otherAngleType == 3) { // 去的方向是在第三象限
			if (oneAngleType == 1) { // 当前象限是第一象限
				if (endAngle - startAngle > 180) {
					type = -1;
				} else {
					type = 1;
				}
			} else if (oneAngleType == 2) { // 当前象限是第二象限
				type = 1;
			} else if (oneAngleType == 3) { // 当前象限是第三象限
				if(Mathf.Abs(endAngle - startAngle) < angleMax) {
					type = 0;
				} else if (endAngle > startAngle) {
					type = 1;
				} else {
					type = -1;
				}
			} else if (oneAngleType == 4) { // 当前象限是第四象限
				type = -1;
			}
		} else if (otherAngleType == 4) { // 去的方向是在第四象限
			if (oneAngleType == 1) { // 当前象限是第一象限
				type = -1;
			} else if (oneAngleType == 2) { // 当前象限是第二象限
				// Example: start 100 with end 300 gives 200 > 180, so -1 is returned, going down
				// through 0.
				if (endAngle - startAngle > 180) {
					type = -1;
				} else {
					type = 1;
				}
			} else if (oneAngleType == 3) { // 当前象限是第三象限
				type = 1;
			} else if (oneAngleType == 4) { // 当前象限是第四象限
				if(Mathf.Abs(endAngle - startAngle) < angleMax) {
					type = 0;
				} else if (endAngle > startAngle) {
					type = 1;
				} else {
					type = -1;
				}
			}
		}
		return type;
	}
}
