using UnityEngine;

/// <summary>
/// 地图数据（Resources/Data/levelData）
/// </summary>
public class levelData : ScriptableObject
{
    public levelDataEntry[] dataArray;
}

/// <summary>
/// Serializable so Unity stores the entries inside the asset.
/// </summary>
[System.Serializable]
public class levelDataEntry
{
    /// <summary> 解锁下一张地图需要的米数（最后一张为0） </summary>
    public int Num;
}
