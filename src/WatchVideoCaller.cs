/*
 * Per-object rewarded-video trigger: stores this name under "ObjectToFind" and asks
 * WatchVideoHandler to ShowRewardedAd.
 */
using UnityEngine;
using UnityEngine.UI;

public class WatchVideoCaller : MonoBehaviour
{


	// Use this for initialization
	void Start ()
    {
        
    }
	
	// Update is called once per frame
	void Update ()
    {
        
	}

    public void WatchVideoCallerHelper()
    {
        if (GameObject.Find("WatchVideoHandler").activeInHierarchy == true)
        {
            PlayerPrefs.SetString("ObjectToFind", gameObject.name);
            GameObject.Find("WatchVideoHandler").GetComponent<WatchVieo>().SendMessage("ShowRewardedAd");
        }
    }

    /// <summary>
    /// Saves the flag under this name, enables the parent's Button and destroys this object.
    /// </summary>
    public void VideoWatched()
    {

        PlayerPrefs.SetInt(gameObject.name, 1);
        transform.parent.GetComponent<Button>().enabled = true;
        Destroy(gameObject);
    }

}
