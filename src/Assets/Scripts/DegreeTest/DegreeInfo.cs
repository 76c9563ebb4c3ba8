/*
 * Plain class, not a MonoBehaviour, so Unity never calls its Start or Update.
 */
using UnityEngine;

public class DegreeInfo{

	void Start () {

    }
	
	void Update () {
	
	}
}
