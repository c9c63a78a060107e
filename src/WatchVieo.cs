/*
 * Shows a rewarded video when the device is online. It tries the Unity Ads rewardedVideo placement
 * first, then Vungle, and shows the VideoNotFound panel if neither has an ad. A finished Unity ad
 * sends VideoWatched to the object named by the ObjectToFind preference.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class WatchVieo : MonoBehaviour {
	private static bool isUnityAd = true;
	public string unityAdsKey;
	public GameObject VideoNotFound;
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (gameObject);
		Advertisement.Initialize (unityAdsKey);
	}


	public void ShowRewardedAd()
	{
		Debug.Log ("show Reqrded");
		if(Application.internetReachability != NetworkReachability.NotReachable)
			ShowUnityRewardedAd();

	}

	private void ShowVungleRewardedAd()
	{
	
		if (Vungle.isAdvertAvailable ()) {
			Debug.Log ("vungle Ads");
			Vungle.playAd(true, "TestTag", 6);
			InitializeVungle.rewardedAd = true;
		} else {

			if(VideoNotFound!=null){
				// Moves the main camera onto the panel and points its button 13 at that camera so
				// the button gets input.
				Camera.main.transform.position = new Vector3 (15.6f, 0, -10);
				VideoNotFound.transform.Find("13").gameObject.GetComponent<tk2dButton>().viewCamera = Camera.main;
				VideoNotFound.SetActive(true);
			}
		}
	}

	private void ShowUnityRewardedAd()
	{
		            if (Advertisement.IsReady("rewardedVideo"))
            {
			
				Debug.Log ("Unity Ads");
                // The outcome is handled in HandleShowResult once the ad closes.
                var options = new ShowOptions { resultCallback = HandleShowResult };
                Advertisement.Show("rewardedVideo", options);
            }
			else {

			ShowVungleRewardedAd();
			}
		
	}
	
	private void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log("The ad was successfully shown.");

			// The target name is read when the result arrives, so the caller must store
			// ObjectToFind before showing the ad.
			GameObject.Find(PlayerPrefs.GetString("ObjectToFind")).SendMessage("VideoWatched");
			break;
		case ShowResult.Skipped:
			Debug.Log("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError("The ad failed to be shown.");
			
			break;
		}
	}


	/// <summary>
	/// Puts the camera back where it was before the panel opened.
	/// </summary>
	void closeDialgoue(){
		Camera.main.transform.position = new Vector3 (0, 0, -10);
		
		
		if (VideoNotFound != null) {
			VideoNotFound.SetActive (false);
		}
	}


}
