/*
 * Holds the static tuning tables and helpers for the flying run, all shared through static fields.
 * The horizontal speed comes from the current level's difficulty value in GameData.nandu, which
 * the increase and decrease methods step up or down. A run length is placed into one of five
 * distance bands, and each band sets the spacing at which IsFlag returns true.
 */
using UnityEngine;

public class BBJShuJu {
	//飞行间隔
	public static int[] BBj_JianGe = new int[]{20, 30, 40, 50, 60}; 
	//难易值分段区间
	public static int[] DifficultyDistrict = new int[]{0, 300, 600, 1000, 1500};
	//飞行间隔值
	public static float[] BBj_FanWei0 = new float[]{0, 20, 40, 60, 80};
	//物件大小
	public static int[] BBj_DaXiao = new int[]{1, 2, 3, 1, 1, 1, 1, 1, 1, 1};
	/// <summary>
	/// The table has six rows and five columns, and each column sums to 100: the first is
	/// 10+30+25+35+0+0. There are as many columns as DifficultyDistrict has entries.
	/// </summary>
	public static float[,] BBjShuJuGaiLV0 = new float[,]{
		{10f,15f,15f,25f,25f},
		{30f,30f,30f,25f,30f},
		{25f,25f,15f,10f,10f},
		{35f,20f,20f,10f,5f},
		{0f,5f,10f,15f,15f},
		{0f,5f,10f,15f,15f},
	};
	//空中速度调整
	public static float InitialSpeed = 4.5f;
	public static float SpeedIncreaseRate = 0.1f;
	/// <summary>
	/// This is computed once, when the type is initialized: 4.5 * (1 + 6 * 0.1) = 7.2. Later
	/// changes to InitialSpeed or SpeedIncreaseRate do not update it.
	/// </summary>
	public static float MaxSpeed = InitialSpeed * (1 + 6 * SpeedIncreaseRate);
	//播放音频音量大小
	public static float bbjSoundVolume = 1;

	//设置飞行速度调整
	public static void ChangeFlySpeed(int SpeedDegree){
		// The speed comes from the current level's difficulty value, not from the passed argument.
		// For example, a value of 7 gives 4.5 * (1 + 3 * 0.1) = 5.85, and 10 is treated as 9,
		// giving 6.75. A value above 10 matches no branch, so X_Aix_Speed keeps its last value.
		SpeedDegree = GameData.nandu[GameData.levelID];
		if(SpeedDegree == 10)
		{
			SpeedDegree = 9;
		}
		
		if(SpeedDegree>=5&&SpeedDegree<=9)
		{
			MyPlayer.myPlayer.X_Aix_Speed = InitialSpeed*(1+(SpeedDegree - 4)*SpeedIncreaseRate);
		}else if(SpeedDegree<5)
		{
			MyPlayer.myPlayer.X_Aix_Speed = InitialSpeed;
		}
	}

	//增加速度难度值
	public static	void IncreaseDifficultyIndex(){
		// A value of 10 still increments to 11. The next call then sees a value greater than 10
		// and sets it back to 9.
		if(GameData.nandu[GameData.levelID]>10)
		{
			GameData.nandu[GameData.levelID] = 9;
		}else{
			GameData.nandu[GameData.levelID]++;
		}
	}

	//减少难度值
	public static	void DecreaseDifficultyIndex(){
		// The value stops at 0. Only a real decrement is logged.
		if(GameData.nandu[GameData.levelID]<=0)
		{
			GameData.nandu[GameData.levelID] = 0;
		}else {
			GameData.nandu[GameData.levelID]--;
			Debug.Log("进入DecreaseDifficultyIndex"+GameData.nandu[GameData.levelID]);
		}
	}

	// 所选列属于哪个区间，则会判断需要生成的物件多少
	// 【0，300) 【300， 600) 【600，1000） 【1000，1500）， 【1500，max)
	public static int GetFlagRate(int length){
		// The bands are open at the bottom and closed at the top. For example, 300 returns 20 and
		// 301 returns 30. Zero or a negative length falls through to the first spacing, 20.
		if (length > DifficultyDistrict [0] && length <= DifficultyDistrict [1]) {
			return BBj_JianGe [0];
		} else if(length > DifficultyDistrict [1] && length <= DifficultyDistrict [2]){
			return BBj_JianGe [1];
		} else if (length > DifficultyDistrict [2] && length <= DifficultyDistrict [3]) {
			return BBj_JianGe [2];
		} else if (length > DifficultyDistrict [3] && length <= DifficultyDistrict [4]) {
			return BBj_JianGe [3];
		} else if (length > DifficultyDistrict [4]) {
			return BBj_JianGe [4];
		} else{
			return BBj_JianGe [0];
		}
	}

	// 返回是否需要生成gas： true: 需要生成
	public static bool IsFlag(int length){
		// The length is measured from the start of its band and tested against that band's
		// spacing. For example, 360 gives (360 - 300) % 30 = 0, so true, while 340 leaves 10, so
		// false. A length of 0 returns true, and negative lengths return false.
		if (length >= DifficultyDistrict [0] && length <= DifficultyDistrict [1]) {
			return length % GetFlagRate (length) ==  0 ? true : false;
		} else if(length > DifficultyDistrict [1] && length <= DifficultyDistrict [2]){
			return (length - DifficultyDistrict [1]) % GetFlagRate (length) ==  0 ? true : false;
		} else if (length > DifficultyDistrict [2] && length <= DifficultyDistrict [3]) {
			return (length - DifficultyDistrict [2]) % GetFlagRate (length) ==  0 ? true : false;
		} else if (length > DifficultyDistrict [3] && length <= DifficultyDistrict [4]) {
			return (length - DifficultyDistrict [3]) % GetFlagRate (length) ==  0 ? true : false;
		} else if (length > DifficultyDistrict [4]) {
			return (length - DifficultyDistrict [4]) % GetFlagRate (length) ==  0 ? true : false;
		} else{
			return false;
		}
	}
}
