/*
 * Holds a scene index as a public, Inspector-editable field.
 */
using UnityEngine;
 

public class CurrentScene : MonoBehaviour
{
    //用于记录当前场景的索引
    public int senceIndex;

}
