/*
 * Spawns random board prefabs as children. When none remain, Update calls GenerateNew, which
 * places a new board half a width past the last recorded anchor; Update then records the newest
 * child's fourth child position as that anchor.
 */
using UnityEngine;

public class Changjing2Manager : MonoBehaviour
{
    //此脚本在一开始便会根据设定的多个棋盘格，去全面判断玩家的位置。为后面新棋盘生成做参考。
    //棋盘
    public GameObject[] changjing;
    public static Changjing2Manager CJ;


    private Vector3 position;
    private float[] changjingArray;

    private float[] pivot_juli;

    void Start()
    {
        CJ = this;

        changjingArray = new float[] { 95, 5 };
        pivot_juli = new float[changjing.Length];
        for (int i = 0; i < changjing.Length; i++)
        {
            // Half the x gap between each prefab's fourth and fifth children; e.g. children at x
            // 10 and -10 give an offset of 10.
            pivot_juli[i] = (changjing[i].transform.GetChild(3).transform.position.x
                - changjing[i].transform.GetChild(4).transform.position.x) / 2;
        }
    }

    void Update()
    {
        if (transform.childCount < 1)
        {
            GenerateNew();
        }
		//children数组中最后一个元素的孩子的数组中索引为3的child的position.
		position = gameObject.transform.GetChild(gameObject.transform.childCount - 1).transform.GetChild(3).transform.position;
    }


    public void GenerateNew()
    {
        GameObject gameChild;

        int index = Random.Range(0, changjing.Length);
		Debug.Log(index);
		//每一个棋盘生成的位置都是上一个的位置+pivot_juli（没有棋盘时，上一个是最后记下的position）。
		Vector3 last = transform.childCount > 0 ? transform.GetChild(transform.childCount-1).position : position;
		gameChild = Instantiate(changjing[index],
           new Vector3(position.x+pivot_juli[index], last.y, last.z),
           Quaternion.identity);
		Debug.Log("生成的位置是"+position.x+"+"+pivot_juli[index]);
		Debug.Log("生成块儿的位置是" + gameChild.transform.position);
		gameChild.transform.SetParent(gameObject.transform);

    }
    public void NewGenerateNew()
    {

    }

}
