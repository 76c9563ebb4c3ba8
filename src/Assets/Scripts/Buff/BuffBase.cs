/*
 * Buff base class whose empty virtual hooks subclasses override for entering, per-frame update and
 * ending.
 */
using UnityEngine;

public class BuffBase
{
    public BuffInfo buffInfo;
    protected Buff buff;
    object taget;//目标
    public string buffName; //Buff名称

    public virtual void EnterBuff(object taget, Buff buff)
    {

    }

    public virtual void OnUpdate()
    {

    }


    public virtual void BuffEnd()
    {

    }
}
