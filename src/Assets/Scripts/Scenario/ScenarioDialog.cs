/*
 * Plays one dialog scene from a ScenarioContentInfo in the DialogModule slots. Execute starts
 * ExecuteIE on ScenarioManager, because this class is not a MonoBehaviour. ExecuteIE shows each
 * speaker entry in turn: HeadAssignment sets the portraits and names, and ShowText types the lines
 * into the first module's box. When the scene ends, the modules and canvas are hidden, step is
 * increased and the callback runs once. The isEnd flag is true while a run is in progress and
 * stops a second run from starting. ScenarioManager keeps one instance and reuses it through Init.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// 对话流程
/// </summary>
public class ScenarioDialog : Scenario {
    /// <summary>
    /// 剧情信息
    /// </summary>
    ScenarioContentInfo sci;
    DialogModule[] dm;

    ScenarioDele dialogDele;

    bool isEnd = false;
    /// <summary>
    /// step counts finished runs and is increased once per completed scene.
    /// </summary>
    public int step;

    /// <summary>
    /// 剧情构造
    /// </summary>
    /// <param name="sci">剧情内容信息</param>
    /// <param name="dm">对话框内容</param>
    public ScenarioDialog(ScenarioContentInfo sci, DialogModule[] dm,ScenarioDele action = null) 
    {
        this.sci = sci;
        this.dm = dm;
        isEnd = false;
        dialogDele = action;
        // Input for ShowText is the left mouse button press, checked once per frame.
        isInputDele = IsInputDele;
    }
    /// <summary>
    /// Init swaps the content and callback even while a run is in progress, because ScenarioManager
    /// calls it before Execute.
    /// </summary>
    public void Init(ScenarioContentInfo sci,ScenarioDele diaDele = null)
    {
        this.sci = sci;
        dialogDele = diaDele;
    }
    public override void Execute()
    {
        // Despite its name, isEnd is true while a run is in progress, so this call is ignored
        // until ExecuteIE finishes.
        if (isEnd)
            return;
        isEnd = true;
        ScenarioManager._Instance.StartCoroutine(ExecuteIE());
    }

    /// <summary>
    /// 播放剧情
    /// </summary>
    /// <returns></returns>
    IEnumerator ExecuteIE()
    {
        OpenDialogModule();
        // The inner loop plays every entry and increases u each time, so after one pass u equals
        // Count and the outer loop ends. With no entries, nothing plays and the closing steps run
        // at once.
        for (int u = 0; u < sci.contentList.Count; )
        {
            for (int i = 0; i < sci.contentList.Count; i++)
            {
                if (dm.Length >= 1)
                    HeadAssignment(GetSprite(sci.contentList[i].headPortrait), sci.contentList[i].name, i);
                isEndIE = false;
                // Text always goes to dm[0], so at least one module is needed even though the head
                // step above checks the length first.
                ScenarioManager._Instance.StartCoroutine(ShowText(sci.contentList[i].contentTextList, dm[0]));
                // isEndIE is cleared just before ShowText starts and is set by ShowText, so this
                // waits for the entry to be fully dismissed.
                while (!isEndIE)
                    yield return null;
                u++;
            }
            yield return null;
        }
        CloseDialogModule();
        ScenarioManager._Instance.canvas.SetActive(false);
        step++;
        isEnd = false;
        if (dialogDele != null)
        {
            dialogDele();
            // The callback is cleared after it runs, so a later Execute without Init does not run
            // it again.
            dialogDele = null;
        }
    }
    /// <summary>
    /// 关闭主角模型
    /// </summary>
    public void CloseDialogModule()
    {
        // Only hides the elements: names and sprites stay set, and HeadAssignment reads those
        // names in the next scene.
        for (int a = 0; a < dm.Length; a++)
        {
            dm[a].dialogBox.gameObject.SetActive(false);
            dm[a].head.gameObject.SetActive(false);
            dm[a].personName.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 打开主角模型
    /// </summary>
    public void OpenDialogModule()
    {
        for (int a = 0; a < dm.Length; a++)
        {
            dm[a].dialogBox.gameObject.SetActive(true);
            dm[a].head.gameObject.SetActive(true);
            dm[a].personName.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// 头像文字赋值
    /// </summary>
    /// <param name="sprite"></param>
    /// <param name="name"></param>
    void HeadAssignment(Sprite sprite, string name, int index)
    {
		// With one module, the speaker simply replaces that slot's contents. With two or more, one
		// slot shows the current speaker in white and a neighbouring slot shows another speaker in
		// gray.
		if(dm.Length<1)
			return;
		if (dm.Length <= 1)
        {
            dm[0].head.sprite = sprite;
            dm[0].personName.text = name;
            dm[0].head.color = Color.white;
            return;
        }
        for (int i = 0; i < dm.Length; i++)
        {
            // The first empty slot takes the speaker. When this is slot 0 and slot 1 is also
            // empty, slot 1 gets the first entry in the scene with a different name, shown gray.
            if (string.IsNullOrEmpty(dm[i].personName.text))
            {
                dm[i].head.sprite = sprite;
                dm[i].personName.text = name;
                if (i == 0 && string.IsNullOrEmpty(dm[i + 1].personName.text))
                {
                    for (int u = 0; u < sci.contentList.Count; u++)
                    {
                        if (sci.contentList[u].name != name)
                        {
                            dm[i + 1].head.sprite = GetSprite(sci.contentList[u].headPortrait);
                            dm[i + 1].personName.text = sci.contentList[u].name;
                            dm[i + 1].head.color = Color.gray;
                            break;
                        }
                    }
                }

                return;
            }
            // When the slot already has a name, the speaker is looked up by name. Because this
            // branch does not return, the loop goes on to the next slot and may repeat the match.
            int speakerIndex = -1;
            for (int u = 0; u < dm.Length; u++)
            {
                if (dm[u].personName.text == name)
                {
                    speakerIndex = u;
                    break;
                }
            }
            if (speakerIndex != -1)
            {
                dm[speakerIndex].head.color = Color.white;
                // If the speaker is in slot 1, slot 0 gets the next entry's speaker in gray.
                // Otherwise the slot after the speaker's gets it. At the last entry only the color
                // changes.
                if (speakerIndex == 1)//改变另一个人的位置
                {
                    if (index + 1 < sci.contentList.Count)
                    {
                        dm[speakerIndex - 1].head.sprite = GetSprite(sci.contentList[index + 1].headPortrait);
                        dm[speakerIndex - 1].personName.text = sci.contentList[index + 1].name;
                    }
                    dm[speakerIndex - 1].head.color = Color.gray;

                }
                else
                {
                    if (index + 1 < sci.contentList.Count)
                    {
                        dm[speakerIndex + 1].head.sprite = GetSprite(sci.contentList[index + 1].headPortrait);
                        dm[speakerIndex + 1].personName.text = sci.contentList[index + 1].name;
                    }
                    dm[speakerIndex + 1].head.color = Color.gray;
                }
            }
            else
            {
                // If the speaker is not shown in any slot, this slot is overwritten with the
                // speaker in white.
                dm[i].head.sprite = sprite;
                dm[i].personName.text = name;
                dm[i].head.color = Color.white;
            }
        }
    }

    public bool IsEnd()
    {
        return isEnd;
    }

    public bool IsInputDele()
    {
        if (Input.GetMouseButtonDown(0))
            return true;
        else
            return false;
    }

}
