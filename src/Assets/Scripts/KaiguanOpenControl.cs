/*
 * Static entry points: one opens the sign-in panel through QiandaoScript, and the other shows only
 * a tip.
 */
using UnityEngine;

public class KaiguanOpenControl : MonoBehaviour {

	
    void Start()
    {
        
    }

    
    void Update()
    {
    }

    public static void openQiandao()
    {
        QiandaoScript.Instance.openQiandao();
    }
    public static void openDaojulibao()
    {
        MyTips.Instance.openTips("道具不足");
    }
}
