using UnityEngine;

/// <summary>
/// 背景地图块
/// </summary>
public class Map : MonoBehaviour {
    /// <summary> 地图块长度（在预制体上设置） </summary>
    public float length;

    public float GetLength() {
        return length;
    }

    public void DestroyMap() {
        Destroy(gameObject);
    }
}
