/*
 * Static room and login state shared across scenes; PlayerNum derives the seat count from
 * RoomType: 0 gives 2, 1 or 2 give 4, and any other value gives 0.
 */
using System;
using UnityEngine;

public class HttpData
{
	public static int RoomType = 0;
	public static int PlayerNum {
		get { 
			if (RoomType == 0) {
				return 2;
			} else if (RoomType == 1 || RoomType == 2) {
				return 4;
			}
			return 0;
		}
	}
	public static string InstructionIP = string.Empty;
	public static string InstructionPORT = string.Empty;
	public static string RoomId = string.Empty;

	/// <summary>
	/// 游戏通行证
	/// </summary>
	public static bool isGameReadyOK = false;

	public static LoginData loginData;
}

[Serializable]
public class LoginData
{
	public string name;
	public string password;
	public string accound;
	public string uid;
}
