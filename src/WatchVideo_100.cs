/*
 * Counts down rewarded videos from 100, saved as "VideoCount" in PlayerPrefs. Each VideoWatched
 * call lowers the count and updates the label. When the count reaches 0, Update hides this object
 * and sets "RemoveAds" to 1.
 */
using UnityEngine;
using UnityEngine.UI;
public class WatchVideo_100 : MonoBehaviour
{

    public Text text;
    public GameObject Adsremoved;
    int count = 100;

	// Use this for initialization
	void Awake ()
    {
        if (PlayerPrefs.GetInt("RemoveAds") == 1)
        {
            if (Adsremoved != null)
            {
                Adsremoved.SetActive(false);
            }
        }
        else
        {
            // "forOnce" makes the reset to 100 happen only on the first run.
            if (PlayerPrefs.GetInt("forOnce") == 0)
            {
                Reset();
                PlayerPrefs.SetInt("forOnce",1);
            }
            count = PlayerPrefs.GetInt("VideoCount");
            // At 0 the label keeps its default text.
            if (PlayerPrefs.GetInt("VideoCount") != 0)
            {
                text.text = string.Empty + PlayerPrefs.GetInt("VideoCount");
            }
        }
    }
    void Reset()
    {
        PlayerPrefs.SetInt("VideoCount", 100);
    }
	
	// Update is called once per frame
	void Update ()
    {
        // Checked every frame, so a count of 0 from any source removes ads.
        if (PlayerPrefs.GetInt("VideoCount") == 0)
        {
            gameObject.SetActive(false);
            PlayerPrefs.SetInt("RemoveAds",1);
        }
	}

    public void WatchVideoCaller()
    {
        if (GameObject.Find("WatchVideoHandler").activeInHierarchy == true)
        {
            Debug.LogError("WatchVideoCaller");
            PlayerPrefs.SetString("ObjectToFind", gameObject.name);
            GameObject.Find("WatchVideoHandler").GetComponent<WatchVieo>().SendMessage("ShowRewardedAd");
        }
    }

    public void VideoWatched()
    {
        // Example: after 100 calls from the start, count is 0 and Update disables ads.
        text.text = string.Empty + (count -= 1);
        PlayerPrefs.SetInt("VideoCount",count);
    }
}
