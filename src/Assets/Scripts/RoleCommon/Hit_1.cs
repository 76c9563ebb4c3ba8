/*
 * Implements HitInterface with a Hit that only logs the role's name, or "null".
 */
using UnityEngine;

public class Hit_1 : HitInterface
{
    public void Hit(MyRole m)
    {
        Debug.Log("Hit_1-->Hit " + (m != null ? m.name : "null"));
    }
}
