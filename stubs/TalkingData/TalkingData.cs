// Stand-in for the TalkingData Game Analytics SDK: plain stand-in written for this project; each call is only logged.
using System.Collections.Generic;
using UnityEngine;

public static class TalkingDataGA
{
    public static void OnStart(string appId, string channelId)
    {
        Debug.Log("TalkingDataGA.OnStart appId=" + appId + " channel=" + channelId);
    }

    public static void OnEnd()
    {
        Debug.Log("TalkingDataGA.OnEnd");
    }

    /// <summary>
    /// The ID here is Unity's SystemInfo.deviceUniqueIdentifier, while the SDK returns the device
    /// ID TalkingData assigns.
    /// </summary>
    public static string GetDeviceId()
    {
        return SystemInfo.deviceUniqueIdentifier;
    }

    public static void OnEvent(string eventId, Dictionary<string, object> parameters)
    {
        string text = "";
        if (parameters != null)
        {
            foreach (KeyValuePair<string, object> pair in parameters) text += " " + pair.Key + "=" + pair.Value;
        }
        Debug.Log("TalkingDataGA.OnEvent " + eventId + text);
    }
}

public class TDGAAccount
{
    public static TDGAAccount SetAccount(string accountId)
    {
        Debug.Log("TDGAAccount.SetAccount " + accountId);
        return new TDGAAccount();
    }
}

public static class TDGAVirtualCurrency
{
    public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType,
        double virtualCurrencyAmount, string paymentType)
    {
        Debug.Log("TDGAVirtualCurrency.OnChargeRequest order=" + orderId + " item=" + iapId + " amount=" + currencyAmount + " "
            + currencyType + " virtual=" + virtualCurrencyAmount + " payment=" + paymentType);
    }

    public static void OnChargeSuccess(string orderId)
    {
        Debug.Log("TDGAVirtualCurrency.OnChargeSuccess order=" + orderId);
    }
}
