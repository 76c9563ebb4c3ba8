/*
 * Checks network reachability and runs GET requests as Unity coroutines, reporting a status code
 * and body text to the caller's callback. OnGetData calls IsHttpConnection first. No connection or
 * a timeout gives code -2, a WWW error gives -1, and success gives 0 with the UTF-8 decoded body.
 */
using System.Collections;
using UnityEngine;
using System.Text;

public class HttpUtility
{
    /// <summary>
    /// http 是否联网
    /// </summary>
    /// <returns>The http connection.</returns>
    public static bool IsHttpConnection()
    {
        // The framework-wide switch is checked before real reachability; when it is off, the
        // method returns false without touching GameData.netWorkState.
        if (!FrameworkInit.Instance.isNet)
        {
			Debug.LogError("HttpUtility---->FrameworkInit.Instance.isNet=false");
			return false;
		}
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			if (FrameworkInit.Instance.isNetLog)
			{
				if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
				{
					Debug.LogError ("HttpUtility---->IsHttpConnection: Data NetWork");
				}
				else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
				{
					Debug.LogError("HttpUtility---->IsHttpConnection: Wife NetWork");
				}
				else
				{
					Debug.LogError("HttpUtility---->IsHttpConnection: unknown NetWork");
				}
			}
			return true;
		}
        Debug.LogError("HttpUtility---->IsHttpConnection: Not NetWork");
        // Only the unreachable branch records state 1; the isNet early return above leaves it
        // unchanged.
        GameData.netWorkState = 1;
        return false;
    }

    /// <summary>
    /// Gets the data.
    /// </summary>
    /// <returns>The get data.</returns>
    /// <param name="url">URL.</param>
    /// <param name="httpCallBack">Http call back.</param>
    public static IEnumerator OnGetData(string url, HttpDelegate.HttpCallBack httpCallBack,int timeOut = 5)
    {
		string urlEX = url;
        if (IsHttpConnection())
        {
			if (FrameworkInit.Instance.isNetLog)
				Debug.LogError("1HttpUtility=>OnGetData:  URL = " + urlEX);
          

            WWW www = new WWW(url);
			// The budget is spent in 0.5 s steps, so the default timeOut of 5 allows ten polls;
			// after the tenth wait outTime reaches 0 and the request is dropped.
			float outTime = timeOut;
			while (true)
			{
				yield return new WaitForSeconds(0.5f);

				outTime = outTime - 0.5f;
				// The timeout test runs before isDone, so a request that finishes during the poll
				// that exhausts the budget is still reported as -2.
				if (outTime <= 0.0f)
				{
					www.Dispose();
					break;
				}
				else if (www.isDone)
				{
					break;
				}

			}

			// outTime stays positive only when the loop ended through isDone.
			if(outTime > 0)
			{
				yield return www;
				if (www.error != null)
				{
					if (FrameworkInit.Instance.isNetLog)
						Debug.LogError("2HttpUtility=>url=>" + urlEX + "==>HttpUtilityErr:" + www.error + "  Text = " + www.text);
					httpCallBack(-1, string.Empty);
					yield return null;
				}
				else
				{

					string result = Encoding.UTF8.GetString(www.bytes);
					if (FrameworkInit.Instance.isNetLog)
						Debug.LogError("3HttpUtility=>url=" + urlEX + "    OnGetData:  Text = " + www.text);
					httpCallBack(0, result);
				}
			}
            else
            {

                Debug.LogError("2HttpUtility=>url=>" + urlEX + "==>HttpUtilityErr:连接超时  timeOut=" + timeOut);
                httpCallBack(-2, string.Empty);
            }
            

        }
        else
        {
			Debug.LogError("2HttpUtility=>url=>" + urlEX + "==>HttpUtilityErr:无网络");
            httpCallBack(-2, string.Empty);
        }
    }
}
