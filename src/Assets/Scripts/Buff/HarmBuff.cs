/*
 * Damage-over-time buff: each frame it counts down the timer in its BuffInfo. On each elapsed
 * interval it spends one tick and applies the BuffScope to the target, and it ends itself once no
 * ticks remain.
 */
using UnityEngine;

/// <summary>
/// 伤害Buff
/// </summary>
public class HarmBuff: BuffBase
{
    object taget;
    public HarmBuff(BuffInfo buffInfo)
    {
        this.buffInfo = buffInfo;
        buffName = buffInfo.buffName;
    }

    public override void EnterBuff(object taget, Buff buff)
    {
        this.buff = buff;
        if (taget is TestPlayer)
        {
            this.taget = taget;
        }
    }

    public override void OnUpdate()
    {
        bool _isEnd = true;
        // Example: interval 1 and count 10 give ten ticks about a second apart. On the frame after
        // the tenth tick, count is 0 and the buff ends.
        if (buffInfo.Scope.intervalCount > 0)
        {
            _isEnd = false;
            buffInfo.Scope.timer -= Time.deltaTime;
            if (buffInfo.Scope.timer < 0)
            {
                buffInfo.Scope.intervalCount -= 1;
                buffInfo.Scope.timer = buffInfo.Scope.intervalTimer;
                buffInfo.Scope.buffScope.DeBuff(taget as TestPlayer);
            }
        }

        if (_isEnd)
        {
            BuffEnd();
        }
    }

    public override void BuffEnd()
    {
        buff.buffOnUpdateEvent -= OnUpdate;
        buff.buffList.Remove(this);
        Debug.Log("BUFF消失");
    }

}
