/*
 * Converts GameInfo and SceneInfo to and from JSON text with LitJson's JsonMapper, with one method
 * for each direction.
 */
using UnityEngine;
using LitJson;

public partial class DataStruct {

    /// <summary>
    /// Both positions are distances from the start point. JsonMapper writes and reads them through
    /// these public fields.
    /// </summary>
    public struct SceneInfo
    {
        public int markPos;     // 车站前参照物障碍物距离起点的固定距离
        public int fixedPos;   // 车站后参照物障碍物距离起点的固定距离
        public SceneInfo(int _markPOs, int _fixedPos)
        {
            markPos = _markPOs;
            fixedPos = _fixedPos;
        }
    }

	public static string GameInfoToString(GameInfo data) {
		return JsonMapper.ToJson(data);
	}

	public static GameInfo StringToGameInfo(string info) {
		return JsonMapper.ToObject<GameInfo>(info);
	}

    public static string SceneInfoToString(SceneInfo data)
    {
        return JsonMapper.ToJson(data);
    }

    public static SceneInfo StringToSceneInfo(string info)
    {
        return JsonMapper.ToObject<SceneInfo>(info);
    }
}
