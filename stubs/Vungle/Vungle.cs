// Stand-in for the Vungle SDK: one ad made available by init, played to the end.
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
    static bool available;

    public static event Action onAdStartedEvent;
    public static event Action<AdFinishedEventArgs> onAdFinishedEvent;
    public static event Action<bool> adPlayableEvent;

    public static void init(string androidAppId, string iosAppId, string windowsAppId)
    {
        available = true;
        adPlayableEvent?.Invoke(true);
    }

    public static bool isAdvertAvailable()
    {
        return available;
    }

    public static void playAd(bool incentivized, string user, int orientation)
    {
        if (!available) return;
        available = false;
        Debug.Log("Vungle video: " + (incentivized ? "incentivized" : "interstitial"));
        onAdStartedEvent?.Invoke();
        Host.Later(() => onAdFinishedEvent?.Invoke(new AdFinishedEventArgs
        {
            IsCompletedView = true,
            TimeWatched = VideoLength,
            TotalDuration = VideoLength
        }));
    }

    internal static void Reset()
    {
        available = false;
        onAdStartedEvent = null;
        onAdFinishedEvent = null;
        adPlayableEvent = null;
    }
}
