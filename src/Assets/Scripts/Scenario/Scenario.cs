/*
 * Base class for scenario steps. It provides Execute for subclasses to override, the ShowText
 * coroutine that types dialog lines, and a loader for head sprites. ShowText reads input through
 * the isInputDele delegate, which subclasses must set first, and marks completion in isEndIE so
 * that a coroutine that started it can wait for it.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Collections;
using System.Text;
/// <summary>
/// 指令模式 命令执行 <see cref="ScenarioDialog选择ScenarioDialog,ScenarioConstraintClick区域限制ScenarioConstraintClick"/>
/// </summary>
public class Scenario
{
    /// <summary>
    /// 判断协程是否执行完
    /// </summary>
    protected bool isEndIE;
    public IsInput isInputDele;
    public virtual void Execute(){}
    /// <summary>
    /// 用于显示一条的文本逐字出现
    /// </summary>
    /// <param name="textStr"></param>
    /// <param name="dm"></param>
    /// <returns></returns>
    public IEnumerator ShowText(List<string> textStr, DialogModule dm)
    {
        // Callers poll isEndIE, which stays false until every string in textStr has been shown and
        // dismissed by a click.
        isEndIE = false;
        for (int u = 0; u < textStr.Count; u++)
        {
            dm.next.SetActive(false);
            bool isShown = false;
            while (!isShown)
            {
                StringBuilder tempText = new StringBuilder();
                for (int i = 0; i < textStr[u].Length; i++)
                {
                    tempText.Append(textStr[u][i]);
                    dm.dialogBox.text = tempText.ToString();
                    //当每逐一个文字输入屏幕后，允许玩家直接按一下屏幕，来显示一次全部的文本
                    for (float elapsed = 0; elapsed < 0.1f; )
                    {
                        elapsed += Time.deltaTime;
                        if (isInputDele())
                        {
                            i = textStr[u].Length;
                            dm.dialogBox.text = textStr[u];
                        }
                        yield return null;
                    }
                }
                isShown = true;
            }
            if (!dm.next.activeSelf)
            {
                dm.next.SetActive(true);
            }
            // This pause keeps the click that revealed the full line from also counting as the
            // click that moves on.
            yield return new WaitForSeconds(0.2f);
            while (!isInputDele())
                yield return null;
            // Waiting one more frame lets the advancing click's frame end before the next line
            // starts checking input, so that click does not also reveal the next line.
            yield return null;
        }
        isEndIE = true;
    }

    public Sprite GetSprite(string name)
    {
        string spritePath = "Scenario/Head/" + name;
        // Heads load from Resources/Scenario/Head. A missing name gives null.
        return Resources.Load(spritePath, typeof(Sprite)) as Sprite;
    }
}
