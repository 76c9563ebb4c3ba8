/*
 * Watches a write-only isOpen flag and, in Update, acts only on frames where it differs from the
 * last value seen. It compares the Animator's layer-0 state against Base Layer.RunBT.
 */
using UnityEngine;

public class ShieldEffect : MonoBehaviour {
	
	public Animator animator;
	public bool isOpen {
		set { _isOpen = value; }
	}
	
	private bool _isOpen;
	private bool oldState;
	// Use this for initialization
	void Start () {
		if(!animator){
            // Start only logs when animator is unassigned; Update still reads it every frame.
            Debug.Log ("有未赋值的变量！");
		}
	}
	
	// Update is called once per frame
	void Update () {
		AnimatorStateInfo currentState = animator.GetCurrentAnimatorStateInfo(0);
        if (_isOpen != oldState) {
            if (_isOpen) {
                if (currentState.nameHash == Animator.StringToHash("Base Layer.RunBT")) {
                }
                if (currentState.nameHash == Animator.StringToHash("Base Layer.RunBT")) {
                }
            } else {
                if (currentState.nameHash == Animator.StringToHash("Base Layer.RunBT")) {
                }
            }
            oldState = _isOpen;
        }
        
	}
    

    void OnAnimatorIK() {
    }
}
