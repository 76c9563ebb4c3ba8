/*
 * Keeps a parent's child count bounded by removing its first 50 children once it exceeds 100.
 */
using UnityEngine;

public class Clean : MonoBehaviour
{
    //场景清理
    void Start()
    {

    }

    void Update()
    {
        //当父物体所创建的子物体多余100个时，丢弃掉数组最前面的几个
        if (transform.childCount > 100)
        {
            for (int i = 0; i < 50; i++)
            {
                Destroy(transform.GetChild(i).gameObject);
            }
        }
    }
}
