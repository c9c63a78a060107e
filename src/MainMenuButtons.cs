/*
 * Handles main menu buttons: Play starts a delayed load of build-index scene 2, and the others
 * open web or store pages.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class MainMenuButtons : MonoBehaviour {
	void Start () {
    }
	IEnumerator Wait(){
		yield return new WaitForSeconds (2);
		yield return new WaitForSeconds (10);
		// Restarts itself after the two waits, so once started it loops every 12 seconds with no
		// exit.
		StartCoroutine (Wait ());
	}
    public void Play()
    {
        StartCoroutine(WaitAndLoad());
    }
    /// <summary>
    /// Waits one and a half seconds, then loads the game scene.
    /// </summary>
    private IEnumerator WaitAndLoad()
    {
        yield return new WaitForSeconds(1.5f);
        SceneManager.LoadScene(2);
    }
    public void PrivacyPolicy()
    {
        Application.OpenURL("https://privacy-policy.example/tik-tok-game-privacy-policy/");
    }
    void GoingToStore()
    {
        // The market: scheme asks the device's app store to open the details page for the package
        // id.
        Application.OpenURL("market://details?id=" + "com.tt.unicornrainbow");
    }
}
