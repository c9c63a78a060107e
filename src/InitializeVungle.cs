/*
 * Keeps one persistent object that initializes the Vungle SDK and handles its ad events. The
 * static simpleAd and rewardedAd flags record which kind of ad is playing, and both are cleared
 * whenever an ad finishes.
 */
using UnityEngine;
using System;

public class InitializeVungle : MonoBehaviour
{
    public static bool simpleAd = false;
    public static bool rewardedAd = false;
    public string vungleKey;
  


    // Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(gameObject);
        Vungle.init(vungleKey, "iosKey", "vungleTest");

    }

    /// <summary>
    /// Handlers are attached on enable and detached on disable, so a disabled object gets no SDK
    /// callbacks.
    /// </summary>
    void OnEnable()
    {
        Vungle.onAdStartedEvent += onAdStartedEvent;
        Vungle.onAdFinishedEvent += onAdFinishedEvent;
        Vungle.adPlayableEvent += adPlayableEvent;
    }

    void OnDisable()
    {
        Vungle.onAdStartedEvent -= onAdStartedEvent;
        Vungle.onAdFinishedEvent -= onAdFinishedEvent;
        Vungle.adPlayableEvent -= adPlayableEvent;
    }

    void onAdStartedEvent() { Debug.Log("onAdStartedEvent"); }
    void onAdFinishedEvent(AdFinishedEventArgs arg)
    {
        // Rewards are only given for a completed view.
        if (arg.IsCompletedView)
        {
            if (rewardedAd)
            {
                Debug.Log("It was a rewarded Ad");
                // The ObjectToFind preference names the scene object sent VideoWatched;
                // GameObject.Find returns null if no active object has that name.
                GameObject.Find(PlayerPrefs.GetString("ObjectToFind")).SendMessage("VideoWatched");
            }
            if (simpleAd)
            {
                Debug.Log("It was a simple Ad");
            }

        }
        // Reset after every finish, completed or not, so a flag never carries over to the next ad.
        simpleAd = false;
        rewardedAd = false;
        Debug.Log("onAdFinishedEvent. watched: " + arg.TimeWatched + ", length: " + arg.TotalDuration + ", isCompletedView: " + arg.IsCompletedView);
    }
    void adPlayableEvent(Boolean playable) { Debug.Log("adPlayableEvent: " + playable); }

    // Update is called once per frame
    void Update()
    {




    }



}
