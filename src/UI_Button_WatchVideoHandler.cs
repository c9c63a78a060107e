/*
 * Locks a UI Button behind a rewarded video, with the unlock state stored in PlayerPrefs under
 * this object's own name. Awake disables the button unless ads are removed or the flag is 1.
 * WatchVideoCaller writes the name to "ObjectToFind" and sends ShowRewardedAd. VideoWatched saves
 * the flag and unlocks.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
public class UI_Button_WatchVideoHandler : MonoBehaviour
{
    void Awake()
    {
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            if (!hasVideoWatched())
            {
                PlayerPrefs.SetString("ObjectToFind", gameObject.name);
                gameObject.GetComponent<Button>().enabled = false;
            }
            else
            {
                DestroyVideoButton();
            }
        }
        else
        {
            DestroyVideoButton();
        }
    }

    /// <summary>
    /// Clearing the flag under this name locks the button again on the next Awake.
    /// </summary>
    void ResetPlayerPrefs()
    {
        PlayerPrefs.SetInt(gameObject.name, 0);
    }

    public bool hasVideoWatched()
    {
        Debug.Log("hasVideoWatched : " + PlayerPrefs.GetInt(gameObject.name));
        // The unlock flag is stored under this object's own name by VideoWatched.
        if (PlayerPrefs.GetInt(gameObject.name) == 1)
        {
            return true;
        }
        return false;
    }

    public void WatchVideoCaller()
    {
        if (GameObject.Find("WatchVideoHandler").activeInHierarchy == true)
        {
            PlayerPrefs.SetString("ObjectToFind", gameObject.name);
            GameObject.Find("WatchVideoHandler").GetComponent<WatchVieo>().SendMessage("ShowRewardedAd");
        }
    }

   

    /// <summary>
    /// Objects sharing a name also share this saved flag.
    /// </summary>
    public void VideoWatched()
    {
        PlayerPrefs.SetInt(gameObject.name, 1);
        DestroyVideoButton();
    }
    /// <summary>
    /// Removes every child whose name contains "video" (case-sensitive). Destroy is deferred to the
    /// end of the frame, so the child indices stay valid during the loop.
    /// </summary>
    void DestroyVideoButton()
    {
        for (int i = 0; i < this.gameObject.transform.childCount; i++)
        {
            if (gameObject.transform.GetChild(i).name.Contains("video"))
            {
                Destroy(gameObject.transform.GetChild(i).gameObject);
            }
        }
        this.gameObject.GetComponent<Button>().enabled = true;
    }


    /// <summary>
    /// Removes the 3D BoxCollider, waits one second, then adds a BoxCollider2D of 0.81 by 0.83.
    /// </summary>
    IEnumerator EnableDragableCollider()
    {
        Destroy(this.gameObject.GetComponent<BoxCollider>());
        yield return new WaitForSeconds(1f);
        this.gameObject.AddComponent<BoxCollider2D>();
        this.gameObject.GetComponent<BoxCollider2D>().size = new Vector2(0.81f, 0.83f);
    }
}
