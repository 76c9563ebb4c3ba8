using UnityEngine;

public class RoleHit : MonoBehaviour
{
    public HitInterface Strategy (int id){
        HitInterface hit = new Hit_1();
        return hit;
    }
}
