/*
 * Debug component. Start subscribes Execute to "Cube" and Execute3 to "Cube1", and OnDisable
 * removes both. Either handler logs and then deactivates this object. WASD moves the object, C
 * broadcasts a follow effect on this object and V broadcasts a collision effect at its position.
 */
using UnityEngine;


public class Test1 : MonoBehaviour {

	/// <summary>
	/// Two rows of five strings, each starting with an empty entry, so Start logs a length of 2 and
	/// a row length of 5.
	/// </summary>
	public static string[][] _Info = new string[][]{
		new string[]{ 
			string.Empty ,"额外赠送5金砖","额外赠送15金砖","额外赠送25金砖","额外赠送200金砖"
		},
		new string[]{ 
			string.Empty ,"额外赠送5金砖","额外赠送15金砖","额外赠送25金砖","额外赠送200金砖"
		}
	};

	public Test1(){
		
	}
	// Use this for initialization
	void Start () {
		Messenger<float>.AddListener("Cube", Execute);  
		Messenger<float,float,float>.AddListener("Cube1", Execute3); 
		Debug.Log ("tag=" + tag);
		Debug.Log ("_Info=" +_Info.Length + "   2=" +_Info[0].Length);
	}
	
	/// <summary>
	/// Start runs only once per component, so after a disable the handlers stay removed even if the
	/// object is turned back on.
	/// </summary>
	void OnDisable(){
		Messenger<float>.RemoveListener("Cube", Execute); 
		Messenger<float,float,float>.RemoveListener("Cube1", Execute3); 
	}
	void Execute(float i) {  
		Debug.Log("aaaa"+i);  
		// SetActive(false) fires OnDisable, so the first event received removes both listeners.
		gameObject.SetActive (false);
	}  
	void Execute2(float i,float j) {  
		Debug.Log("aaaa"+i);  
		gameObject.SetActive (false);
	}  
	void Execute3(float i,float j,float k) {  
		Debug.Log("aaaa"+i);  
		gameObject.SetActive (false);
	}  

	public void Update () {
		if(Input.GetKey(KeyCode.A)){
			// Time.deltaTime makes each held key move the object 2 units per second at any frame
			// rate.
			transform.position+=Vector3.left*Time.deltaTime*2f;
		}
		if(Input.GetKey(KeyCode.D)){
			transform.position+=Vector3.right*Time.deltaTime*2f;
		}
		if(Input.GetKey(KeyCode.W)){
			transform.position+=Vector3.up*Time.deltaTime*2f;
		}
		if(Input.GetKey(KeyCode.S)){
			transform.position+=Vector3.down*Time.deltaTime*2f;
		}
		if(Input.GetKeyDown(KeyCode.C)){
			// EffectConsole.instance must exist before C or V is pressed, because its callbacks
			// are read here.
			Messenger<GameObject, FollowEffect, float>.Broadcast<FollowObjectEffect>(Eff_Messenger.play_followEff.ToString(), gameObject, FollowEffect.TLCollider, 1.0f, EffectConsole.instance.addFollowEffCallback);
		}
		if(Input.GetKeyDown(KeyCode.V)){
			Messenger<Vector3, EffType, float>.Broadcast<GameObject>(Eff_Messenger.play_eff.ToString(), transform.position, EffType.eff_TLPengZhuang, 1.0f, EffectConsole.instance.addEffCallback);
		}
	}

}
