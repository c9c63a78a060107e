/*
 * Runs the menu's exit, rate-us and ad-free dialogs from the Escape key and UI callbacks, and
 * removes ad objects at start when the RemoveAds preference is 1. Escape alternates on escCheck:
 * the first press opens a dialog on scene index 1 and disables ButtonsToDeactivate, and the next
 * press calls CloseDialog, which re-enables them and hides all three dialogs. Each Show method
 * activates one dialog and hides the other two.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DialogHandler : MonoBehaviour
{

    public GameObject ExitDialog, RateUsDialog,adFreeDialog;
    /// <summary>
    /// True while a dialog counts as open; Update reads it to choose between opening and closing on
    /// Escape.
    /// </summary>
    public bool escCheck = false;
    /// <summary>
    /// Objects whose BoxCollider, or else Button, is toggled so input behind an open dialog is
    /// blocked.
    /// </summary>
    public GameObject[] ButtonsToDeactivate;

    

    void Start() {

        // A missing RemoveAds key reads as 0, so the ad objects stay until the key is set to 1.
        if (PlayerPrefs.GetInt("RemoveAds") == 1 )
        {
            GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().DestroyBanner();
            Destroy(GameObject.Find("ad-free"));
            Destroy(GameObject.Find("Canvas Potrait"));
            Destroy(GameObject.Find("Check Links"));
            // Removes the objects named Banner1 through Banner6.
            for (int i = 1; i < 7; i++)
            {
                Destroy(GameObject.Find("Banner" + i));
            }

        }
    }

    void Update ()
    {
        // While AppController.isDialogue is set, Escape is ignored entirely.
        if (!AppController.isDialogue && Input.GetKeyUp(KeyCode.Escape)) {
            if (escCheck)
            {
                CloseDialog();
            }
            else
            {
                // Dialogs only open on build scene 1, yet escCheck is still set below, so on any
                // other scene the next Escape just runs CloseDialog.
                if (Application.loadedLevel == 1)
                {
                    Enable_Disable_Buttons(false);
                    // RateUs 0 means not yet rated, so the rate prompt takes the exit prompt's
                    // place until the store page has been opened.
                    if (PlayerPrefs.GetInt("RateUs") == 0)
                    {
                        ShowRateUsDialog();
                    }
                    else
                    {
                        ShowExitDialog();
                    }
                }
                escCheck = true;
            }
        }

	}

    void CloseDialog()
    {
        escCheck = false;
        Enable_Disable_Buttons(true);
        ExitDialog.SetActive(false);
        RateUsDialog.SetActive(false);
        adFreeDialog.SetActive(false);
    }

    void ExitApplication()
    {
        Application.Quit();
    }

    void ShowExitDialog()
    {
        ExitDialog.SetActive(true);
        adFreeDialog.SetActive(false);
        RateUsDialog.SetActive(false);
    }

    void ShowRateUsDialog()
    {
        Enable_Disable_Buttons(false);
        ExitDialog.SetActive(false);
        adFreeDialog.SetActive(false);
        RateUsDialog.SetActive(true);
    }

    public void ShowAdFreeDialog()
    {
        Enable_Disable_Buttons(false);
        ExitDialog.SetActive(false);
        RateUsDialog.SetActive(false);
        adFreeDialog.SetActive(true);
    }

    void GoToPlayStore()
    {
        // After RateUs becomes 1 this method does nothing, so the store opens at most once through
        // it.
        if (PlayerPrefs.GetInt("RateUs") == 0)
        {
            PlayerPrefs.SetInt("RateUs", 1);
            CloseDialog();
            Application.OpenURL("market://details?id=" + Application.identifier);
        }
    }

    void PlayButton()
    {
        Application.LoadLevel(2);
    }
    
    public void Enable_Disable_Buttons(bool value)
    {
        foreach (GameObject g in ButtonsToDeactivate)
        {
            // Objects without a BoxCollider must carry a Button, or GetComponent returns null on
            // the next branch.
            if (g.transform.GetComponent<BoxCollider>() != null)
            {
                g.transform.GetComponent<BoxCollider>().enabled = value;
            }
            else
            {
                Debug.LogError(g.name);
                g.transform.GetComponent<Button>().enabled = value;
            }
        }
    }
    public void PrivacyPolicy() {
        Application.OpenURL("https://studio.example/privacy-policy");
    }
    void GoingToStoreForRateus() {
        Application.OpenURL("market://details?id=" + Application.identifier);
        // Marks the app as rated, so later Escape presses on scene 1 show the exit dialog instead.
        PlayerPrefs.SetInt("RateUs", 1);
    }
    void MoreGame() {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
    
}
