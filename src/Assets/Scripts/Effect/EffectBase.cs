/*
 * Drives an effect's Animator, found on the first child, by triggers: the first open() fires
 * "open", later calls fire "closetoopen", and close() fires "close". A trigger equal to the last
 * one sent is skipped, so repeated calls fire only once.
 */
using UnityEngine;

public class EffectBase : MonoBehaviour {
	private Animator animator;														//动画机节点
	private string first_animationName;
	private string trigger = string.Empty;
	private bool isFrist = true;
	
	// Use this for initialization
	public void Awake(){
		animator = transform.GetChild(0).gameObject.GetComponent<Animator>();			//获取动画机节点
		first_animationName = animator.GetCurrentAnimatorClipInfo(0)[0].clip.name;
	}
	
	public void open(){
		if(isFrist){
			setAction("open");
			isFrist = false;
		}else{
			setAction("closetoopen");
		}
	}
	
	private void setAction(string trigger){
        if (this.trigger.Equals (trigger)) {
			return;
		}
		Debug.Log ("triggerName=" + trigger);
		this.trigger = trigger;
		animator.SetTrigger(trigger);
        
    }
	
	
	public void close(){
		setAction ("close");
	}
}
