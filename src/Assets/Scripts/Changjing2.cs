/*
 * Removes its own block once the tagged player has moved more than 300 units past it on x; cj
 * holds the last block to wake.
 */
using UnityEngine;


public class Changjing2 : MonoBehaviour
{
    //脚本挂在生成块儿上
    public static Changjing2 cj;
    private Transform player;
    public int n;
    void Awake()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        cj = this;
    }

    void Update()
    {
		//玩家离开一定距离后销毁
        Debug.Log(GetComponent<BoxCollider2D>().size.x);
        if (player.position.x > transform.position.x + 300)
        {
            Destroy(gameObject);
        }
    }
}
