// Stand-in for the AdMob plugin's demo component: one interstitial requested at Start, and a banner.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    bool interstitialReady;
    bool bannerShown;

    void Start()
    {
        interstitialReady = true;
    }

    public bool IsInterstitialReady()
    {
        return interstitialReady;
    }

    public void ShowInterstitial()
    {
        if (!interstitialReady) return;
        interstitialReady = false;
        Debug.Log("AdMob interstitial");
    }

    public void RequestBanner()
    {
        bannerShown = true;
        Debug.Log("AdMob banner");
    }

    public void DestroyBanner()
    {
        if (bannerShown) Debug.Log("AdMob banner removed");
        bannerShown = false;
    }
}
