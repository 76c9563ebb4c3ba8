/*
 * Scene-level entry point for the scenario system, reachable through the static _Instance set in
 * Awake. The canvas starts hidden. Each Show method turns it on with child 0 always visible, then
 * shows child 1 for dialog or child 2 for click steps. Dialog runs reuse one ScenarioDialog fed
 * from the cached LoadScenarioContent list. Click steps build a new ScenarioConstraintClick each
 * time, kept until CloseClickScenario. Both kinds of step hide the canvas again when they finish.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 负责调度
/// </summary>
public class ScenarioManager : MonoBehaviour {
    private static ScenarioManager _instance;
    /// <summary>
    /// scenarioControl is created in Awake and kept, and no shown member calls it.
    /// </summary>
    ScenarioControl scenarioControl;
    LoadScenarioContent loadScenario;
    ScenarioDialog scenarioDialog;
    ScenarioConstraintClick scenarioClick;

    public DialogModule[] dialogModule;
    public Transform clickParent;
    public Camera scenarioCamera;
    public GameObject canvas;

    public static ScenarioManager _Instance
    {
        get { return _instance; }
    }
    void Awake()
    {
        _instance = this;
        scenarioControl = new ScenarioControl();
        loadScenario = new LoadScenarioContent();
    }

    // Use this for initialization
    void Start () {
        canvas.SetActive(false);
    }
    /// <summary>
    /// 显示对话剧情
    /// </summary>
    public void ShowDialogScenario(int id,ScenarioDele action = null)
    {
        canvas.SetActive(true);
        canvas.transform.GetChild(0).gameObject.SetActive(true);
        canvas.transform.GetChild(1).gameObject.SetActive(true);
        canvas.transform.GetChild(2).gameObject.SetActive(false);
        if (scenarioDialog == null)
            scenarioDialog = new ScenarioDialog(loadScenario.SciList()[id], dialogModule, action);
        else
            scenarioDialog.Init(loadScenario.SciList()[id], action);
        // If a dialog is still playing, Execute returns at once, although Init has already
        // replaced the content and callback.
        scenarioDialog.Execute();
    }

    /// <summary>
    /// 限制对象能点击
    /// </summary>
    /// <param name="targetTran">能点击的对象</param>
    /// <param name="action">点击按钮后回调显示对话面板 </param>
    public void ShowClickScenario(Transform targetTran,ScenarioDele action = null) 
    {
        canvas.SetActive(true);
        canvas.transform.GetChild(0).gameObject.SetActive(true);
        canvas.transform.GetChild(1).gameObject.SetActive(false);
        canvas.transform.GetChild(2).gameObject.SetActive(true);
        // A new instance is made on every call, replacing any earlier one held here.
        scenarioClick = new ScenarioConstraintClick(clickParent);
        scenarioClick.ShowConstraintClick(targetTran,action);
    }
    /// <summary>
    /// 关闭限制对象
    /// </summary>
    public void CloseClickScenario()
    {
        if (scenarioClick != null)
        {
            scenarioClick.CloseConstraintClick();
            // Clearing the field makes a second close call do nothing.
            scenarioClick = null;
        }
    }
}
/// <summary>
/// 对话框模块
/// </summary>
[System.Serializable]
public class DialogModule
{
    public Image head;
    public Text personName;
    public Text dialogBox;
    public GameObject next;

}
