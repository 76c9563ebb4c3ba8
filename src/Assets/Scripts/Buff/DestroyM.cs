using UnityEngine;

public class DestroyM : MonoBehaviour {
    /// <summary>
    /// Seconds until destruction; it is read once in Start, so set it before then.
    /// </summary>
    [HideInInspector]
    public float timer = 1f;

	// Use this for initialization
	void Start () {
        Destroy(gameObject, timer);
	}
}
