/*
 * Forwards exit, login and billing requests to methods on the Android activity. Each method gets
 * the activity from UnityPlayer.currentActivity and posts the Java call to the Android UI thread
 * with runOnUiThread, so the activity method runs there and not on Unity's thread. The lambda
 * captures the arguments and passes them on unchanged. In runtimeScript, SdkControl passes the
 * name of its own method that takes the result, OnBillingPublic. The one shared instance is
 * created the first time Instance is read.
 */
using UnityEngine;

public class PublicSDKAndroid{
	
	private static PublicSDKAndroid _instance;
	
	/// <summary>
	/// Lazy creation: the object is built on the first read and reused after that.
	/// </summary>
	public static PublicSDKAndroid Instance
	{
		get
		{
			if( _instance == null ) 
			{
				//创建
				_instance = new PublicSDKAndroid();
			}
			return _instance;
		}
	}
	
	public void ExitWithUI(){
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject curActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // Quitting is left to the activity's own exit method, which runs on the UI thread.
        curActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            curActivity.Call("exit");
        }));
    }

	/// <summary>
	/// BillingIndex is the billing point number from SdkControl.onBilling, and this is the only
	/// variant that method calls.
	/// </summary>
	public void doBilling(int BillingIndex,string runtimeScript){
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject curActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        curActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
                curActivity.Call("doBillingPublicSDK", BillingIndex, runtimeScript);
        }));
	}
    /// <summary>
    /// This variant and the _DX, _LT and _YF ones below differ only in the name of the Java method
    /// they call.
    /// </summary>
    public void doBilling_YD(int BillingIndex, string runtimeScript)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject curActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        curActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            curActivity.Call("doBilling_YD", BillingIndex, runtimeScript);
        }));
    }

    public void doBilling_DX(int BillingIndex, string runtimeScript)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject curActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        curActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            curActivity.Call("doBilling_DX", BillingIndex, runtimeScript);
        }));
    }

    public void doBilling_LT(int BillingIndex, string runtimeScript)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject curActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        curActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            curActivity.Call("doBilling_LT", BillingIndex, runtimeScript);
        }));
    }
    
    public void doBilling_YF(int BillingIndex, string runtimeScript)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject curActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        curActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            curActivity.Call("doBilling_YF", BillingIndex, runtimeScript);
        }));
    }
    /// <summary>
    /// Same pattern as billing: loginPublicSDK on the activity gets both strings as they are.
    /// </summary>
    public void Login(string className, string runtimeScript)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject curActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        curActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            //向java调用 登录方法
            curActivity.Call("loginPublicSDK", className, runtimeScript);
        }));
    
    }
}
