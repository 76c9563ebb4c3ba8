/*
 * Per-object buff holder: it keeps the active buffs in buffList and each frame raises
 * buffOnUpdateEvent, to which every added buff's OnUpdate is subscribed. Buffs leave both the list
 * and the event through their own BuffEnd.
 */
using System.Collections.Generic;
using UnityEngine;

public delegate void BuffOnUpdate();
public class Buff : MonoBehaviour
{
    public List<BuffBase> buffList = new List<BuffBase>();

    void Update()
    {
        if (buffOnUpdateEvent != null)
        {
            buffOnUpdateEvent();
        }
    }

    public event BuffOnUpdate buffOnUpdateEvent;

    public void AddBuff(GameObject obj, BuffBase buffBase)
    {
        // Ends the first same-name buff in the list once the stack limit is reached. Its result is
        // not checked, so the new buff is always added afterwards.
        IsBuff(buffBase);
        buffList.Add(buffBase);
        buffBase.EnterBuff(obj.GetComponent<TestPlayer>(), this);
        buffOnUpdateEvent += buffBase.OnUpdate;
        Debug.Log("增加了buff" + buffBase.buffName);
    }

    public bool IsBuff(BuffBase buffBase)
    {
        int sameNameCount=0;
        for (int i = 0; i < buffList.Count; i++)
        {
            if (buffList[i].buffName == buffBase.buffName)
            {
                sameNameCount++;
            }
        }

        // Example: with superpositionMax 3 and three same-name buffs present, 3 < 3 is false, so
        // the loop below ends the earliest one.
        if (sameNameCount < buffBase.buffInfo.superpositionMax)
        {
            return true;
        }

        for (int i = 0; i < buffList.Count; i++)
        {
            //当Buff数量大于叠加的次数  并清除上一次的Buff
            if (buffList[i].buffName == buffBase.buffName)
            {
                buffList[i].BuffEnd();
                return false;
            }
        }
        return false;
    }
}
