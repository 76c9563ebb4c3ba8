/*
 * Strategy ignores id and returns a new Hit_1 on every call.
 */
using UnityEngine;

public class RoleHit : MonoBehaviour
{
    public HitInterface Strategy (int id){
        return new Hit_1();
    }
}
