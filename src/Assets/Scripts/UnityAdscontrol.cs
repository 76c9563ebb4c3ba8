/*
 * Each public method plays a Unity Ads placement and sends the outcome to HandleShowResult.
 * Qiangzhi uses videoPlacement; the other five use rewardedPlacement. Only a finished ad calls
 * GameData.Instance.guanggaoEnd. No method passes anything identifying which reward was asked for.
 * Awake makes the latest awakened instance the static ads.
 */
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Unity广告：播放广告，看完后由GameData.guanggaoEnd发放对应奖励
/// </summary>
public class UnityAdscontrol : MonoBehaviour
{
    public static UnityAdscontrol ads;

    /// <summary> 可跳过的视频广告 </summary>
    public string videoPlacement = "video";
    /// <summary> 奖励视频广告 </summary>
    public string rewardedPlacement = "rewardedVideo";

    public void Awake()
    {
        ads = this;
    }

    /// <summary> 强制广告（结算时） </summary>
    public void Qiangzhi()
    {
        showAd(videoPlacement);
    }

    /// <summary> 看广告复活 </summary>
    public void Kan()
    {
        showAd(rewardedPlacement);
    }

    /// <summary> 在线奖励双倍 </summary>
    public void Shuangbei()
    {
        showAd(rewardedPlacement);
    }

    /// <summary> 收集金币双倍 </summary>
    public void Shouji()
    {
        showAd(rewardedPlacement);
    }

    /// <summary> 商店看广告送金币 </summary>
    public void Shangchang()
    {
        showAd(rewardedPlacement);
    }

    /// <summary> 结算广告 </summary>
    public void Jiesuan()
    {
        showAd(rewardedPlacement);
    }

    private void showAd(string placementId)
    {
        Debug.Log("UnityAdscontrol-->Show " + placementId);
        // Each show gets its own options, carrying the same result callback.
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;
        Advertisement.Show(placementId, options);
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            // Only this case reaches GameData. Skipped and failed ads only log, so nothing follows
            // from them.
            case ShowResult.Finished:
                Debug.Log("UnityAdscontrol-->广告播放完成");
                GameData.Instance.guanggaoEnd();
                break;
            case ShowResult.Skipped:
                Debug.Log("UnityAdscontrol-->广告被跳过");
                break;
            case ShowResult.Failed:
                Debug.LogError("UnityAdscontrol-->广告播放失败");
                break;
        }
    }
}
