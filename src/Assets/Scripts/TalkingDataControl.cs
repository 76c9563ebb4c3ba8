/*
 * Looks up an event id's name in eventNames and sends it through TalkingDataGA.OnEvent, with the
 * id as the only parameter.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// TalkingData自定义事件统计
/// </summary>
public class TalkingDataControl
{
    /// <summary> 事件名，下标为事件ID </summary>
    private static string[] eventNames =
    {
        "打开商店",           //0
        "打开皮肤",           //1
        "进入地图2",          //2
        "进入地图3",          //3
        "游戏结束",           //4
        "打开复活界面",       //5
        "金币复活",           //6
        "点击广告复活",       //7
        "复活成功",           //8
        "打开双倍奖励",       //9
        "普通领取双倍奖励",   //10
        "点击广告双倍奖励",   //11
        "广告双倍奖励领取",   //12
        "强制广告",           //13
        "打开在线奖励",       //14
        "领取在线奖励",       //15
        "点击广告在线奖励",   //16
        "广告在线奖励领取",   //17
        "购买金币1",          //18
        "购买金币2",          //19
        "购买金币3",          //20
        "购买金币4",          //21
        "购买金币5",          //22
        "商店点击广告",       //23
        "商店广告奖励领取"    //24
    };

    /// <summary> 发送事件 </summary>
    public static void OnEvent(int id)
    {
        // Ids outside the table, such as -1 or 25, are still sent, under a fixed prefix joined to
        // the id. A new id needs an entry at that index to get its own name.
        string name = (id >= 0 && id < eventNames.Length) ? eventNames[id] : "事件" + id;
        Dictionary<string, object> dic = new Dictionary<string, object>();
        dic.Add("id", id);
        TalkingDataGA.OnEvent(name, dic);
    }
}
