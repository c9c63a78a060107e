// Stand-in for the AppLovin SDK: one preloaded interstitial, events sent to the listener object.
using UnityEngine;

public static class AppLovin
{
    static string sdkKey;
    static string listenerName;
    static bool loaded;

    public static void SetSdkKey(string key)
    {
        sdkKey = key;
    }

    public static void InitializeSdk()
    {
        // Nothing to start here: loading only needs the key.
    }

    public static void SetUnityAdListener(string objectName)
    {
        listenerName = objectName;
    }

    /// <summary>
    /// Loading here succeeds whenever a key is set, reported a frame later. The real SDK's outcome
    /// depends on its ad request.
    /// </summary>
    public static void PreloadInterstitial()
    {
        bool hasKey = !string.IsNullOrEmpty(sdkKey);
        Host.Later(() =>
        {
            if (hasKey) loaded = true;
            Send(hasKey ? "LOADEDINTER" : "LOADINTERFAILED");
        });
    }

    public static bool HasPreloadedInterstitial()
    {
        return loaded;
    }

    public static void ShowInterstitial()
    {
        if (!loaded) return;
        loaded = false;
        Debug.Log("AppLovin interstitial");
        Send("DISPLAYEDINTER");
        Host.Later(() => Send("HIDDENINTER"));
    }

    static void Send(string ev)
    {
        if (listenerName != null)
            GameObject.Find(listenerName)?.SendMessage("onAppLovinEventReceived", ev);
    }

    internal static void Reset()
    {
        sdkKey = null;
        listenerName = null;
        loaded = false;
    }
}
