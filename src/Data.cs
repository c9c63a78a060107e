using UnityEngine;

public class Data : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	public static void PremiumPurchased()
    {
        Debug.LogError("Target Purchased Succefully of ID  ");
        // Setting "RemoveAds" to 1 turns off every ad path that checks it, and the level reload
        // brings the scene up with that state.
        PlayerPrefs.SetInt("RemoveAds", 1);
        Application.LoadLevel(Application.loadedLevel);
    }
}
