/*
 * Brings one UI element forward and makes it the only thing the player can click during a tutorial
 * step, then puts everything back. ShowConstraintClick takes the target out of its parent, places
 * it beside the overlay clickParent at the same anchored position and scale, and makes clickParent
 * its child. CloseConstraintClick undoes these moves, hides the scenario canvas and runs the
 * callback once. It runs when the target's Button is clicked or when ScenarioManager calls it.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 用于限制对象能点击
/// </summary>
public class ScenarioConstraintClick : Scenario {

    Transform originalParent;
    Transform clickParent;
    Vector2 tagetPos;
    Vector3 tagetSize;
    Transform tagetTran;

    ScenarioDele clickDele;
    Button bt;

    public ScenarioConstraintClick(Transform parent)
    {
        clickParent = parent;
    }
    /// <summary>
    /// 显示
    /// </summary>
    /// <param name="tran"></param>
    /// <param name="action"></param>
    public void ShowConstraintClick(Transform tran,ScenarioDele action = null)
    {
        // If the target has a Button, clicking it closes the step, and the listener is removed
        // again on close.
        if (tran.GetComponent<Button>() != null)
        {
            bt = tran.GetComponent<Button>();
            bt.onClick.AddListener(CloseConstraintClick);
        }
        clickDele = action;
        originalParent = tran.parent;
        tagetTran = tran;
        // The target must be a RectTransform: the cast gives null for anything else and the next
        // access throws. Position and scale are saved first so both can be put back after each
        // reparent.
        tagetPos = (tran as RectTransform).anchoredPosition3D;
        tagetSize = tran.localScale;
        tran.SetParent(clickParent.parent);
        Debug.Log(tagetPos);
        tran.localScale = tagetSize;
        tran.localPosition = Vector3.zero;
        (tran as RectTransform).anchoredPosition = tagetPos;
        // clickParent now sits under the target, which is why the close step goes up two parents
        // to restore it.
        clickParent.SetParent(tran);
        clickParent.localScale = new Vector3(1, 1, 1);
    }
    /// <summary>
    /// 关闭
    /// </summary>
    public void CloseConstraintClick()
    {
        // This only works after ShowConstraintClick, while clickParent is still a child of the
        // target.
        clickParent.SetParent(clickParent.parent.parent);
        tagetTran.SetParent(originalParent);
        (tagetTran as RectTransform).anchoredPosition = tagetPos;
        tagetTran.localScale = tagetSize;
        ScenarioManager._Instance.canvas.SetActive(false);
        if (bt != null)
        {
            bt.onClick.RemoveListener(CloseConstraintClick);
            bt = null;
        }
        if (clickDele != null)
        {
            clickDele();
            clickDele = null;
        }
    }
}
