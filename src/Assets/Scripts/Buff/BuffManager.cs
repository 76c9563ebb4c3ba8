/*
 * Scene singleton that attaches buffs to GameObjects, adding a Buff component on first use. On
 * Start it runs a demo that applies a freshly built poison HarmBuff to taget once a second, five
 * times.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BuffManager : MonoBehaviour {

    public static BuffManager instance;

    public GameObject taget;

	// Use this for initialization
	void Start () {
        instance = this;
        StartCoroutine(TestEverySecond());
        
    }

    public void AddBuff(GameObject obj, BuffBase buff)
    {
        Buff buffComponent= obj.GetComponent<Buff>();
        if (buffComponent)
        {
            buffComponent.AddBuff(obj, buff);
        }
        else
        {
            Buff newBuffComponent= obj.AddComponent<Buff>();
            newBuffComponent.AddBuff(obj, buff);
        }
    }

    IEnumerator TestEverySecond()
    {
        int i = 0;
        while (i < 5)
        {
            Test();
            yield return new WaitForSeconds(1f);
            i++;
        }

    }

    void Test()
    {
        BuffInfo info = new BuffInfo();
        info.id = 0;
        info.buffName = "毒气";
        // With a limit of 3, the fourth and fifth demo calls each end the earliest same-name buff
        // before adding, so the list stays at three.
        info.superpositionMax = 3;

        BuffEffect effect = new BuffEffect();
        effect.intervalTimer = 1;
        effect.timer = effect.intervalTimer;
        effect.intervalCount = 10;
        effect.buffScope.hp = 10;
        effect.buffScope.mp = 5;



        info.Scope = effect;

        BuffBase buff = new HarmBuff(info);
        AddBuff(taget, buff);
    }

}
