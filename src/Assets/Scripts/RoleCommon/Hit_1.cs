using UnityEngine;

public class Hit_1 : HitInterface
{
}
