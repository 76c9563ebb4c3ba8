using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 剧情信息列表
/// </summary>
public class ScenarioContentInfo {
    public int id;//剧情编号
    public string explain;//剧情说明
    /// <summary>
    /// One entry per speaker line, in file order.
    /// </summary>
    public List<EveryContentInfo> contentList = new List<EveryContentInfo>();

}

/// <summary>
/// 一条剧情结构
/// </summary>
public class EveryContentInfo
{
    public string name;//人物名
    public string headPortrait;//头像
    public string audioClip; //配音
    /// <summary>
    /// Text lines for this speaker, shown one at a time.
    /// </summary>
    public List<string> contentTextList = new List<string>();//内容
}
