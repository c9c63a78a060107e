using UnityEngine;

public class Lovin : MonoBehaviour
{

    [SerializeField]
    string sdkKey;

    void Awake()
    {
        // The SDK is first set up with no key, then again in Start with the key, but only if ads
        // are still on.
        AppLovin.InitializeSdk(); 
        // Sends AppLovin events to the object named "AppLovin", which must exist for
        // onAppLovinEventReceived to be reached.
        AppLovin.SetUnityAdListener("AppLovin");//this cal when ever something happend with ads via lovin
    }

    void Start()
    {
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            AppLovin.SetSdkKey(sdkKey);

            AppLovin.InitializeSdk();

            AppLovin.PreloadInterstitial();
            Debug.Log("lovin on ha bro");
        }


    }

    void OnGUI()
    {
    }

    void Update()
    {

    }

    void onAppLovinEventReceived(string ev)
    {
        Debug.Log("AppLovin Event Recieved : " + ev);
        if (ev.Contains("DISPLAYEDINTER"))
        {
            // An ad was shown.
        }
        else if (ev.Contains("HIDDENINTER"))
        {
            // Ad ad was closed.
            // If you're using PreloadInterstitial/HasPreloadedInterstitial, make a preload call here.

            AppLovin.PreloadInterstitial();
        }
        else if (ev.Contains("LOADEDINTER"))
        {
            // An ad was successfully loaded into the application.
            Debug.Log("AppLovin is loaded");
        }
        else if (string.Equals(ev, "LOADINTERFAILED"))
        {
            // An ad was not available.
        }
    }
}
