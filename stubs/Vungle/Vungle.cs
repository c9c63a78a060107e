// Stand-in for the Vungle SDK: an ad made available by init, played to the end, the next one ready 30 seconds later.
using System;
using UnityEngine;

public class AdFinishedEventArgs
{
    public bool IsCompletedView;
    public double TimeWatched;
    public double TotalDuration;
}

public static class Vungle
{
    const double VideoLength = 15;
    const float NextAdAfter = 30;
    static float? availableAt;

    public static event Action onAdStartedEvent;
    public static event Action<AdFinishedEventArgs> onAdFinishedEvent;
    public static event Action<bool> adPlayableEvent;

    public static void init(string androidAppId, string iosAppId, string windowsAppId)
    {
        availableAt = Time.time;
        adPlayableEvent?.Invoke(true);
    }

    public static bool isAdvertAvailable()
    {
        return Time.time >= availableAt;
    }

    public static void playAd(bool incentivized, string user, int orientation)
    {
        if (!isAdvertAvailable()) return;
        availableAt = Time.time + NextAdAfter;
        Debug.Log("Vungle video: " + (incentivized ? "incentivized" : "interstitial"));
        onAdStartedEvent?.Invoke();
        // Every finished ad is reported here as a completed 15-second view, unlike the real SDK,
        // which reports what was actually watched.
        Host.Later(() => onAdFinishedEvent?.Invoke(new AdFinishedEventArgs
        {
            IsCompletedView = true,
            TimeWatched = VideoLength,
            TotalDuration = VideoLength
        }));
    }

    internal static void Reset()
    {
        availableAt = null;
        onAdStartedEvent = null;
        onAdFinishedEvent = null;
        adPlayableEvent = null;
    }
}
