/*
 * Plays pooled visual effects from the "eff_pool" spawn pool, either fixed at a point or following
 * a GameObject, through direct calls or through the play_eff and play_followEff messenger events
 * hooked up in Start. Fixed effects are despawned by the pool after a delay, while following
 * effects hand themselves back through remove.
 */
using UnityEngine;
using PathologicalGames_FH;
public class EffectConsole : MonoBehaviour {
    public static EffectConsole instance;
    public SpawnPool sPool;
    public void Awake()
    {
        // Static handle set in Awake; FollowObjectEffect uses it to return itself to the pool.
        instance = this;
    }
    // Use this for initialization
    void Start () {
        // sPool stays null until Start runs, so spawning or removing has to wait for it.
        sPool = PathologicalGames_FH.PoolManager.Pools["eff_pool"];
        Messenger<Vector3, EffType, float>.AddListener<GameObject>(Eff_Messenger.play_eff.ToString(), addEff);
        Messenger<GameObject, FollowEffect, float>.AddListener<FollowObjectEffect>(Eff_Messenger.play_followEff.ToString(), addFollowEff);
    }

    public void remove(Transform tf){
        sPool.Despawn(tf);
    }
    
	
    public void OnDestroy(){
        sPool.DespawnAll();
    }
	public void addEffCallback(GameObject effect){
		Debug.Log("addEffCallback==" + effect.name);
	}
    public void addFollowEffCallback(FollowObjectEffect followEffect)
    {
        Debug.Log("addFollowEffCallback==" + followEffect.name);
    }
    //播放特效
    public GameObject addEff(Vector3 v3,EffType type,float removeTime=1.5f) {
        Transform tf = sPool.Spawn(type.ToString());
        tf.position = v3;
        tf.gameObject.SetActive(true);       
        sPool.Despawn(tf,removeTime);
        return  tf.gameObject;
    }
    //播放特效并且有人跟随
    public FollowObjectEffect addFollowEff(GameObject gobj , FollowEffect type,float removeTime)
    {
        Transform tf = sPool.Spawn(type.ToString());
        FollowObjectEffect fobj  = tf.GetComponent<FollowObjectEffect>();
        fobj.init(gobj ,type,removeTime);
        tf.gameObject.SetActive(true);
        return fobj;
    }

}
