using UnityEngine;
using DG.Tweening;

/// <summary>
/// 道具、能力基类 通过碰撞改变自己状态的外观角色 
/// </summary>
public class PropBase : MonoBehaviour
{
    /// <summary>
    /// 子类的初始化方法，由于脚本的初始化，与碰撞调用发生顺序不定，所以道具的初始化方法由碰撞来调用
    /// </summary>
    virtual protected void Init()
    {
    }
}
