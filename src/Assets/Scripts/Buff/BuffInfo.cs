/*
 * Plain data for a buff: its name and stacking limit, plus a BuffEffect holding the tick interval,
 * remaining tick count, countdown timer and hp/mp/atk/def amounts. HarmBuff changes timer and
 * intervalCount in place.
 */
using UnityEngine;

public class BuffInfo
{
    public int id;
    public string buffName; //Buff名称
    public int superpositionMax; //最大叠加次数
    public int superposition;//叠加次数
    public BuffEffect Scope;
}

public class BuffEffect
{
    public BuffEffectEnum buffEffect;  //Buff效果
    public float intervalTimer; //间隔时间
    public float intervalCount; //间隔次数
    public float timer; //计时器
    public BuffScope buffScope = new BuffScope();
}

public class BuffScope
{
    public float hp;

    public float mp;

    public float atk;

    public float def;

    public void DeBuff(TestPlayer tp)
    {
        if (hp > 0)
        {
        }
        if (mp > 0)
        {
        }
        if (atk > 0)
        {
        }
    }
}
