/*
 * Holds a static list of match players, each with a four-slot skin array. reset refills it with
 * two test entries, Player0 and Player1, whose skins are all 0. setSkinData keeps the caller's
 * list itself, so later changes show through getSkinData.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameRunSetting {
	static List<fightPlayerInfo> joinPlayer = new List<fightPlayerInfo> ();
	
	public static void reset() {
		joinPlayer.Clear ();
		test ();
	}
	// 测试用
	public static void test() {
		for (int i = 0; i < 2; i++) {
			fightPlayerInfo data = new fightPlayerInfo ();
			data.name = "Player" + i;
			data.skin = new int[4];
			joinPlayer.Add (data);
		}
	}
	// 设置相关的皮肤
	public static void setSkinData(List<fightPlayerInfo> JoinPlayer) {
		joinPlayer = JoinPlayer;
	}
	// 调取相关的皮肤
	public static List<fightPlayerInfo> getSkinData() {
		return joinPlayer;
	}
}
public class fightPlayerInfo {
	public string name;
	public int[] skin = new int[4];
}
