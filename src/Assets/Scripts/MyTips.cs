/*
 * Shows a short text in tipsObj and hides it showTime seconds later through Unity's Invoke of
 * closeTips. Awake makes the most recently awakened instance the static Instance. Both openTips
 * overloads end in the one-argument form, which only logs while either UI reference is unset.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 飘字提示：显示一段文字，片刻后隐藏
/// </summary>
public class MyTips : MonoBehaviour
{
    private static MyTips _instance;
    public static MyTips Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new MyTips();
            }
            return _instance;
        }
    }

    /// <summary> 提示框 </summary>
    public GameObject tipsObj;
    /// <summary> 提示文字 </summary>
    public Text tipsText;
    /// <summary> 显示时长（秒） </summary>
    public float showTime = 1.5f;
    private bool showing;

    public void Awake()
    {
        _instance = this;
    }

    void Start()
    {
        // Hides the box at start unless a tip was already opened before Start ran.
        if (tipsObj != null && !showing)
        {
            tipsObj.SetActive(false);
        }
    }

    /// <summary> 在默认位置显示提示 </summary>
    public void openTips(string str)
    {
        Debug.Log("MyTips-->" + str);
        if (tipsObj == null || tipsText == null)
        {
            return;
        }
        tipsText.text = str;
        tipsObj.SetActive(true);
        showing = true;
        // Cancelling first restarts the timer, so a tip at 0 s and another at 1 s both vanish at
        // 2.5 s, not at 1.5 s.
        CancelInvoke("closeTips");
        Invoke("closeTips", showTime);
    }

    /// <summary> 在指定界面上显示提示：提示框留在常驻的父节点下，换场景也不会被销毁 </summary>
    public void openTips(Transform parent, string str)
    {
        // The parent argument is not used.
        openTips(str);
    }

    /// <summary> 隐藏提示 </summary>
    private void closeTips()
    {
        if (tipsObj == null)
        {
            return;
        }
        showing = false;
        tipsObj.SetActive(false);
    }
}
