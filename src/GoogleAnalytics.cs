using UnityEngine;

public class GoogleAnalytics : MonoBehaviour {

    public static AndroidJavaClass GAClass;
    public static AndroidJavaObject GAActivity;

	// Use this for initialization
	void Awake () {

        // Stores the current Android activity in statics so other code can reach it; this only
        // works on an Android player.
        GAClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        GAActivity = GAClass.GetStatic<AndroidJavaObject>("currentActivity");

	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
