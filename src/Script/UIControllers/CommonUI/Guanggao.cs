/*
 * Lays out the revive and online-reward buttons depending on GameData.guanggao. With 0 the video
 * buttons are hidden and the plain buttons move to x 0. Otherwise the video buttons show and the
 * plain buttons shift left to x -87 and -97.8, keeping their current y.
 */
using UnityEngine;
using UnityEngine.UI;

public class guanggaoScript : MonoBehaviour {
    public  Image fuhuo;
    public  GameObject shipinFuhuo;
    public Image zaixianjiangliLingqu;
    public GameObject zaixianjiangliShipinLingqu;
	// Use this for initialization
	void Start () {
        if (GameData.guanggao == 0)
        {
            shipinFuhuo.SetActive(false);
            fuhuo.rectTransform.anchoredPosition = new Vector2(0, fuhuo.rectTransform.anchoredPosition.y);
            zaixianjiangliShipinLingqu.SetActive(false);
            zaixianjiangliLingqu.rectTransform.anchoredPosition = new Vector2(0, fuhuo.rectTransform.anchoredPosition.y);
        }
        else
        {
            shipinFuhuo.SetActive(true);
            fuhuo.rectTransform.anchoredPosition = new Vector2(-87, fuhuo.rectTransform.anchoredPosition.y);
            zaixianjiangliShipinLingqu.SetActive(true);
            zaixianjiangliLingqu.rectTransform.anchoredPosition = new Vector2(-97.8f, fuhuo.rectTransform.anchoredPosition.y);

        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}	
}
