// A plain stand-in for Unity Ads (UnityEngine.Advertisements): every placement is ready, and Show
// hands the result setting (Finished unless set otherwise) to the caller's callback.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        /// <summary>What the next shown ad ends with.</summary>
        public static ShowResult result = ShowResult.Finished;

        public static bool IsReady(string placementId)
        {
            return true;
        }

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Unity Ads: shows " + placementId + ", " + result);
            options?.resultCallback?.Invoke(result);
        }
    }
}
