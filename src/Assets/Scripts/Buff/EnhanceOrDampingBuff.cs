/*
 * Buff that stores its target only when it is a TestPlayer and does nothing per frame. Ending
 * unsubscribes it from the holder's update event and removes it from the holder's list.
 */
using UnityEngine;

/// <summary>
/// 增强或减益的Buff
/// </summary>
public class EnhanceOrDampingBuff: BuffBase
{
    TestPlayer taget;
    public EnhanceOrDampingBuff(BuffInfo buffInfo)
    {
        this.buffInfo = buffInfo;
        buffName = buffInfo.buffName;
    }

    public override void EnterBuff(object taget, Buff buff)
    {
        this.buff = buff;
        if (taget is TestPlayer)
        {
            this.taget = taget as TestPlayer;
        }
    }

    public override void OnUpdate()
    {

    }

    public override void BuffEnd()
    {
        buff.buffOnUpdateEvent -= OnUpdate;
        buff.buffList.Remove(this);
        Debug.Log("BUFF消失");
    }

}
