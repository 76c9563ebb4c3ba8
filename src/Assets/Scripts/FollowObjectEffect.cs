/*
 * Keeps a pooled effect on a followed GameObject each frame and counts down its lifetime. Once the
 * time reaches zero, or the target is gone or inactive, it returns itself to EffectConsole's pool,
 * and init must run after each spawn, as addFollowEff does.
 */
using UnityEngine;

/// <summary>
/// 道具漂浮于身体之上的gui特效表现
/// </summary>
public class FollowObjectEffect : MonoBehaviour {
    private GameObject followObj = null;
    /// <summary>
    /// 特效移除时间，一直跟随直到时间为0
    /// </summary>
    private float removeTime = 0;
    private FollowEffect type;
    /// <summary>
    /// 初始化特效跟随对象
    /// </summary>
    /// <param name="followObj"></param>
    public void init(GameObject followObj,FollowEffect type,float time) {
        this.followObj = followObj;
        this.type = type;
        this.removeTime = time;
        if (followObj != null) {
            this.transform.position = followObj.transform.position;
        }
    }

    void Update()
    {
        removeTime -= FrameworkInit.dTime;
        if (followObj == null || !followObj.active || removeTime <= 0)
        {
            EffectConsole.instance.remove(this.transform);
        }
        else
        {
            transform.position = followObj.transform.position;
        }
    }
}
