/*
 * Asks the scene's WatchVideoHandler object to show a rewarded ad, records this object's name in
 * PlayerPrefs, and messages the reward button afterwards.
 */
using System;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine;

public class WatchVideoHandler : MonoBehaviour {
    public GameObject RewardedBtn;

    private GameObject currTargetObject;
    private String currMessageName;
    private BoxCollider2D coll;

    private void Awake() {
        PlayerPrefs.SetString("ObjectToFind", gameObject.name);
    }

    public void WatchVideoCaller() {
        if (GameObject.Find("WatchVideoHandler").activeInHierarchy) {
            // Stored again before each request, so the name saved is always the latest caller's.
            PlayerPrefs.SetString("ObjectToFind", gameObject.name);
            // show video
            GameObject.Find("WatchVideoHandler").GetComponent<WatchVieo>().SendMessage("ShowRewardedAd");
        }
    }

    public void VideoWatched() {
        // someone watched video
        DestroyVideoButton();
    }

    private void DestroyVideoButton() {
        // Without an assigned button nothing happens.
        if (RewardedBtn != null) {
            RewardedBtn.SendMessage("RewrdedTimeadded");
        }
    }
}
