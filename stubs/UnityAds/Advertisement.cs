// Stand-in for Unity Ads: placements made ready by Initialize, each ready again 30 seconds after it is shown,
// result on a later frame.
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
        const float NextVideoAfter = 30;
        static readonly Dictionary<string, float> readyAt = new Dictionary<string, float>();

        /// <summary>
        /// The game ID is ignored, and both placements are ready at once. Real Unity Ads loads them
        /// in the background first.
        /// </summary>
        public static void Initialize(string gameId)
        {
            readyAt[DefaultPlacement] = Time.time;
            readyAt["rewardedVideo"] = Time.time;
        }

        public static bool IsReady()
        {
            return IsReady(DefaultPlacement);
        }

        public static bool IsReady(string placementId)
        {
            return readyAt.TryGetValue(placementId, out float at) && Time.time >= at;
        }

        public static void Show()
        {
            Show(DefaultPlacement, null);
        }

        public static void Show(string placementId, ShowOptions options)
        {
            ShowResult result = ShowResult.Failed;
            if (IsReady(placementId))
            {
                readyAt[placementId] = Time.time + NextVideoAfter;
                Debug.Log("Unity Ads video: " + placementId);
                result = ShowResult.Finished;
            }
            Action<ShowResult> callback = options?.resultCallback;
            if (callback != null) Host.Later(() => callback(result));
        }

        internal static void Reset()
        {
            readyAt.Clear();
        }
    }
}
