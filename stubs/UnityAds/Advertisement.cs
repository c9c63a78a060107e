// Stand-in for Unity Ads: placements made ready by Initialize, each shown once, result on a later frame.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        const string DefaultPlacement = "video";
        static readonly HashSet<string> ready = new HashSet<string>();

        public static void Initialize(string gameId)
        {
            ready.Add(DefaultPlacement);
            ready.Add("rewardedVideo");
        }

        public static bool IsReady()
        {
            return IsReady(DefaultPlacement);
        }

        public static bool IsReady(string placementId)
        {
            return ready.Contains(placementId);
        }

        public static void Show()
        {
            Show(DefaultPlacement, null);
        }

        public static void Show(string placementId, ShowOptions options)
        {
            ShowResult result = ShowResult.Failed;
            if (ready.Remove(placementId))
            {
                Debug.Log("Unity Ads video: " + placementId);
                result = ShowResult.Finished;
            }
            Action<ShowResult> callback = options?.resultCallback;
            if (callback != null) Host.Later(() => callback(result));
        }

        internal static void Reset()
        {
            ready.Clear();
        }
    }
}
