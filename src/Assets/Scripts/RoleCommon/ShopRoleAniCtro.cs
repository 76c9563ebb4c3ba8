/*
 * On Start, with roughly even odds, sets the Animator's Fly trigger and raises the parent 0.8
 * units on y.
 */
using UnityEngine;

public class ShopRoleAniCtro : MonoBehaviour
{
    Animator animator;
    void Start()
    {
        animator = GetComponent<Animator>();
        float rate = UnityEngine.Random.value;
        Debug.Log(rate+ ":::::::::::::");
        if (rate > 0.5f) {
            animator.SetTrigger("Fly");
            transform.parent.position = transform.parent.position + new Vector3(0, 0.8f, 0);
        }
    }

    void Update()
    {

    }
}
