/*
 * Shows interstitial ads each time this object is enabled, choosing a chain of ad networks from
 * the CallTypeName set in the inspector. When "RemoveAds" is 0, Awake caches the four Chartboost
 * locations first, so later OnEnable calls can find them ready. Each chain tries Chartboost first
 * (Pause skips it), then AppLovin, AdMob, Unity Ads and Vungle in an order that depends on the
 * case. A network that is not ready gets a cache or preload request, so it may be ready on a later
 * call. Two static flags keep state across scene loads: one for the first main menu visit and one
 * that alternates game-end fallbacks.
 */
using UnityEngine; 


public class ChartBoostGeneric : MonoBehaviour 
{
	/// <summary>
	/// Picks which branch OnEnable runs. None shows nothing, and Pause never uses Chartboost.
	/// </summary>
	public enum CallType
	{
		MainMenu,
		Selection,
		Pause,
		GameEnd,
		None
	}
	
	/// <summary>
	/// Set in Awake by finding the object named "AdMob". The fallback chains call
	/// GetComponent&lt;GoogleMobileAdsDemoScript&gt;() on it, so that object must exist with that
	/// component.
	/// </summary>
	GameObject adMob;

	/// <summary>
	/// Seconds to wait before MainMenuDelay runs on the first main menu visit.
	/// </summary>
	float delay = 3f;
	public CallType CallTypeName;
    /// <summary>
    /// Static, so it stays false for the rest of the process once the first main menu visit has
    /// scheduled its delayed ad. Scene reloads do not reset it.
    /// </summary>
    static bool firstTimeOnMainMenu = true;
    /// <summary>
    /// Toggled on every GameEnd fallback, so the two fallback orders take turns. It is also static
    /// and survives scene loads.
    /// </summary>
    static bool firstEnd = true;
    void Awake() 
	{
		// Awake runs before OnEnable on the same object, so this lookup is done before the first
		// ad attempt.
		adMob = GameObject.Find ("AdMob");

		// Caches only the locations that are not already cached, so repeated Awake calls in new
		// scenes do not queue duplicate requests.
		if (PlayerPrefs.GetInt ("RemoveAds") == 0) 
		{
			if (!ChartboostSDK.Chartboost.hasInterstitial (ChartboostSDK.CBLocation.MainMenuStart)) {
				ChartboostSDK.Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.MainMenuStart);
			} // load
			if (!ChartboostSDK.Chartboost.hasInterstitial (ChartboostSDK.CBLocation.Static)) {
				ChartboostSDK.Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.Static);
			} // load
			if (!ChartboostSDK.Chartboost.hasInterstitial (ChartboostSDK.CBLocation.GameLoopEnd)) {
				ChartboostSDK.Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.GameLoopEnd);
			} // load
			if (!ChartboostSDK.Chartboost.hasInterstitial (ChartboostSDK.CBLocation.MainMenuEnd)) {
				ChartboostSDK.Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.MainMenuEnd);
			} // load

		}
    }

    /// <summary>
    /// Runs by Invoke after the delay. It shows MainMenuStart only if the cache has finished by
    /// then; otherwise nothing is shown and nothing is retried.
    /// </summary>
    void MainMenuDelay()
    {
        if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.MainMenuStart))
        {
            ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.MainMenuStart);
        }
    }

	/// <summary>
	/// Runs every time the object becomes active, not only once, so toggling the object shows
	/// another ad.
	/// </summary>
	void OnEnable()
	{
        
        if (PlayerPrefs.GetInt ("RemoveAds") == 0) 
        {

            // Each case tries one network at a time and stops at the first one that is ready.
            switch (CallTypeName)
            {

                case CallType.None:
                    break;

                case CallType.MainMenu:
                    {
                        // On later visits it uses MainMenuEnd. If that is not cached, it falls
                        // back to AppLovin, then AdMob, Unity Ads and Vungle.
                        if (!firstTimeOnMainMenu)
                        {
                            if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.MainMenuEnd)) {
                                ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.MainMenuEnd);
                            }
                            else
                            {
                                // Refills the Chartboost location that just missed, so it has a
                                // chance to be ready on the next enable.
                                ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.MainMenuEnd);  

                                // AppLovin's preload is requested only when it has nothing ready;
                                // the other networks are only asked whether they are ready.
                                if (AppLovin.HasPreloadedInterstitial())
                                {
                                    AppLovin.ShowInterstitial();
                                }
                                else
                                {
                                    AppLovin.PreloadInterstitial();

                                    // AdMob, Unity Ads and Vungle are tried in that order with
                                    // else-if, so at most one of them plays.
                                    if (adMob.GetComponent<GoogleMobileAdsDemoScript>().IsInterstitialReady())
                                    {
                                        adMob.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                                    }
                                    else if (UnityEngine.Advertisements.Advertisement.IsReady())
                                    {
                                        UnityEngine.Advertisements.Advertisement.Show();
                                    }
                                    else if (Vungle.isAdvertAvailable())
                                    {
                                        Vungle.playAd(false, string.Empty, 6);
                                    }
                                }

                            }
                        }
                        else
                        {
                            
                            // The first main menu visit shows no fallback ads. It schedules
                            // MainMenuStart after 3 seconds and clears the flag, so the next visit
                            // takes the branch above.
                            Invoke("MainMenuDelay", delay);
                            firstTimeOnMainMenu = false;
                        }
                    }
                    break;

                // Selection falls back to AdMob before AppLovin, which is the reverse of MainMenu
                // and Pause.
                case CallType.Selection:
                    {
                        if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Static)) {
                            ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Static);
                        }
                        else 
                        {
                            ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Static);                           
                            // If AdMob is ready it plays and AppLovin gets no preload request on
                            // this call.
                            if (adMob.GetComponent<GoogleMobileAdsDemoScript>().IsInterstitialReady())
                            {
                                adMob.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                            }
                            else if (AppLovin.HasPreloadedInterstitial())
                            {
                                AppLovin.ShowInterstitial();
                            }
                            else
                            {
                                AppLovin.PreloadInterstitial();

                                if (UnityEngine.Advertisements.Advertisement.IsReady()) 
                                {
                                    UnityEngine.Advertisements.Advertisement.Show();
                                }
                                else if (Vungle.isAdvertAvailable())
                                {
                                    Vungle.playAd(false, string.Empty, 6);
                                }
                            }
                        }
                    }
                    break;

                // Pause never touches Chartboost and starts with AppLovin, then AdMob, Unity Ads
                // and Vungle.
                case CallType.Pause:
                    {
                        if (AppLovin.HasPreloadedInterstitial())
                        {
                            AppLovin.ShowInterstitial();
                        }
                        else
                        {
                            AppLovin.PreloadInterstitial();

                            if (adMob.GetComponent<GoogleMobileAdsDemoScript>().IsInterstitialReady())
                            {
                                adMob.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                            }
                            else if (UnityEngine.Advertisements.Advertisement.IsReady())
                            {
                                UnityEngine.Advertisements.Advertisement.Show();
                            }
                            else if (Vungle.isAdvertAvailable())
                            {
                                Vungle.playAd(false, string.Empty, 6);
                            }
                        }
                    }
                    break;

                // GameEnd shows the GameLoopEnd location when it is cached. Otherwise it
                // alternates between two fallback orders.
                case CallType.GameEnd:
                    {
                        if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.GameLoopEnd))
                        {
                            ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.GameLoopEnd);
                        }
                        else {
                            ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.GameLoopEnd);
                            // Example: with Chartboost missing on three game ends in a row, the
                            // first uses the AppLovin-first chain (flag becomes false), the second
                            // the AdMob-first chain (flag back to true), and the third
                            // AppLovin-first again.
                            if (firstEnd)
                            {
                                firstEnd = false;


                                if (AppLovin.HasPreloadedInterstitial())
                                {
                                    AppLovin.ShowInterstitial();
                                }
                                else
                                {
                                    AppLovin.PreloadInterstitial();

                                    if (adMob.GetComponent<GoogleMobileAdsDemoScript>().IsInterstitialReady())
                                    {
                                        adMob.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                                    }
                                    else if (UnityEngine.Advertisements.Advertisement.IsReady())
                                    {
                                        UnityEngine.Advertisements.Advertisement.Show();
                                    }
                                    else if (Vungle.isAdvertAvailable())
                                    {
                                        Vungle.playAd(false, string.Empty, 6);
                                    }
                                }
                            }
                            else
                            {
                                // Setting the flag back to true makes the next GameEnd fallback
                                // start with AppLovin.
                                firstEnd = true;

                                if (adMob.GetComponent<GoogleMobileAdsDemoScript>().IsInterstitialReady())
                                {
                                    adMob.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                                }
                                else if (AppLovin.HasPreloadedInterstitial())
                                {
                                    AppLovin.ShowInterstitial();
                                }
                                else
                                {
                                    AppLovin.PreloadInterstitial();

                                    if (UnityEngine.Advertisements.Advertisement.IsReady())
                                    {
                                        UnityEngine.Advertisements.Advertisement.Show();
                                    }
                                    else if (Vungle.isAdvertAvailable())
                                    {
                                        Vungle.playAd(false, string.Empty, 6);
                                    }
                                }
                            }
                        }
                    }
                    break;
            }
        }
    }
	
    void Start()
    {
		
    }
    void Update()
    {
		
    }
}
