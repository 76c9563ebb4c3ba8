/*
 * Stores an attack value of 10 at Start; both trigger handlers do nothing.
 */
using UnityEngine;

public class ThornControl : MonoBehaviour
{
	
	int m_attack;
	public bool isContinue = false;

	void Start ()
	{
		m_attack = 10;
	}
	
	public void OnTriggerEnter (Collider other)
	{
	}

	public void OnTriggerStay (Collider other)
	{
	}
}
