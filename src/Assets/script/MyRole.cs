/*
 * The base role requires a per-frame state step and a gap-death handler.
 */
using UnityEngine;

public abstract class MyRole : MonoBehaviour {
	//状态机
	public abstract void FSM();

	//深坑死亡
	public abstract void GapDeath();
}
