using UnityEngine;

/// <summary>
/// 金币商品数据（Resources/Data/goldData），下标与计费点0-3一致
/// </summary>
public class goldData : ScriptableObject
{
    public goldDataEntry[] dataArray;
}

/// <summary>
/// Serializable so Unity stores the entries inside the asset.
/// </summary>
[System.Serializable]
public class goldDataEntry
{
    /// <summary> 金币数量 </summary>
    public int Num;
    /// <summary> 热销标志 1:热销 </summary>
    public int Rexiao;
}
