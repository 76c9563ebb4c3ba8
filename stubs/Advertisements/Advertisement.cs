// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): plain stand-in written for this project.
// Show "plays" the ad for a second on the engine clock, then reports ShowResult.Finished to the result callback.
using System;
using System.Collections;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static void Show(string placementId, ShowOptions options = null)
        {
            Debug.Log("Advertisement.Show " + (placementId ?? "(default placement)"));
            GameObject go = new GameObject("Advertisement");
            go.hideFlags = HideFlags.HideAndDontSave;
            Object.DontDestroyOnLoad(go);
            go.AddComponent<AdPlayer>().Play(options != null ? options.resultCallback : null);
        }
    }

    // the hidden object standing for the ad on screen: waits, reports, goes away
    class AdPlayer : MonoBehaviour
    {
        const float PlaySeconds = 1f;

        public void Play(Action<ShowResult> callback)
        {
            StartCoroutine(Playing(callback));
        }

        IEnumerator Playing(Action<ShowResult> callback)
        {
            yield return new WaitForSeconds(PlaySeconds);
            Debug.Log("Advertisement finished");
            Destroy(gameObject);
            if (callback != null) callback(ShowResult.Finished);
        }
    }
}
