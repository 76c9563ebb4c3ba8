using UnityEngine;

/// <summary>
/// 英雄数据（Resources/Data/heroData）
/// </summary>
public class heroData : ScriptableObject
{
    public heroDataEntry[] dataArray;
}

/// <summary>
/// Serializable so Unity stores the entries inside the asset.
/// </summary>
[System.Serializable]
public class heroDataEntry
{
    /// <summary> 英雄类型（类型图片下标） </summary>
    public int Type;
    /// <summary> 价格类型 0:金币 1:人民币 2:达到距离免费解锁 </summary>
    public int Pricetype;
    /// <summary> 价格（金币数或元） </summary>
    public int Price;
    /// <summary> 解锁米数（Pricetype为2时） </summary>
    public int Jiesuomi;
    /// <summary> 飞行时间（秒） </summary>
    public float Feixingshijian;
    /// <summary> 死亡后自动复活概率（0-1） </summary>
    public float Fuhuojilv;
    /// <summary> 每个金币增加的金币数 </summary>
    public int Zengjiajinbi;
}
