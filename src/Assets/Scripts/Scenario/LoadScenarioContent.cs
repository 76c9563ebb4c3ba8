/*
 * Parses the text resource "Scenario" into a list of dialog scenes and caches it on first request.
 * Scenes are separated by a dashed line. Within a scene, lines are sorted by how many
 * tab-separated fields they have: two fields give the scene header, three start a new speaker
 * entry, and any other count is dialog text added to the latest speaker.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 加载剧情内容
/// </summary>
public class LoadScenarioContent{
    List<ScenarioContentInfo> sciList;
    /// <summary>
    /// 剧情列表
    /// </summary>
    /// <returns></returns>
    public List<ScenarioContentInfo> SciList()
    {
        // Loads once: later calls return the same list. If parsing throws, sciList stays null and
        // the next call tries again.
        if (sciList == null)
        {
            LoadDialog();
        }
        return sciList;
    }
    /// <summary>
    /// 读取txt存储的剧情
    /// </summary>
    void LoadDialog()
    {
        List<ScenarioContentInfo> sciTempList = new List<ScenarioContentInfo>();
        // If the resource is missing, Resources.Load returns null and reading .text throws a
        // NullReferenceException.
        string txt = (Resources.Load("Scenario", typeof(TextAsset)) as TextAsset).text.Trim();
        string gap = "----------------------------------------------";//分割剧情
        // RemoveEmptyEntries keeps a leading or doubled separator from producing empty scenes.
        string[] txtGape = txt.Split(new string[] { gap }, System.StringSplitOptions.RemoveEmptyEntries);
        for (int u = 0; u < txtGape.Length; u++)
        {
            ScenarioContentInfo plotDialog = new ScenarioContentInfo();
            int contentIndex = -1;
            string[] everyCon = txtGape[u].Split('\n');
            for (int i = 0; i < everyCon.Length; i++)
            {
                string[] everyDialCon = everyCon[i].Split('\t');
                // A two-field line such as "3<TAB>Intro" sets the id to 3. int.Parse throws if the
                // first field is not a number.
                if (everyDialCon.Length == 2)
                {
                    plotDialog.id = int.Parse(everyDialCon[0]);
                    plotDialog.explain = everyDialCon[1];
                }
                else if (everyDialCon.Length == 3)
                {
                    // contentIndex always points at the speaker entry that was added last, so text
                    // lines go to that speaker.
                    contentIndex++;
                    EveryContentInfo everyInfo = new EveryContentInfo();
                    everyInfo.name = everyDialCon[0];
                    everyInfo.headPortrait = everyDialCon[1];
                    everyInfo.audioClip = everyDialCon[2];
                    plotDialog.contentList.Add(everyInfo);
                }
                else
                {
                    // Blank lines and text that comes before any speaker line are dropped. Text is
                    // trimmed, which also removes a trailing carriage return.
                    if (!string.IsNullOrEmpty(everyDialCon[0]) && contentIndex < plotDialog.contentList.Count && contentIndex >= 0)
                    {
                        plotDialog.contentList[contentIndex].contentTextList.Add(everyDialCon[0].Trim());
                    }
                }
            }
            sciTempList.Add(plotDialog);
        }
        // The list is assigned only after the whole file has been parsed, so callers never see a
        // half-built list.
        sciList = sciTempList;
    }
}
