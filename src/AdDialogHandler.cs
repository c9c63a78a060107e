/*
 * Shows and hides an ad dialog by sliding the banner and toggling the dialog's parent. Showing
 * destroys the AdMob banner and disables the dialog controller's buttons, while hiding reverses
 * both. Show and hide should alternate, since each banner move is relative to its current
 * position.
 */
using UnityEngine;
using System.Collections;

public class AdDialogHandler : MonoBehaviour {

	public GameObject mainBanner;
	public GameObject adDialog;
	// Use this for initialization
	void Start () {
		
	}

    // Destroy banner
    private void DestroyBanner()
    {
        GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().DestroyBanner();
    }

    //show banner
    private void ShowBanner()
    {
        // Only the exact value "YES" reactivates the scene's banner; any other value, including an
        // unset key, requests an AdMob banner.
        if (PlayerPrefs.GetString("CanShowPromotionBanner") == "YES")
        {
            mainBanner.SetActive(true); 
        }
        else
        {
            GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().RequestBanner();
        }
    }

    //show add dialog
    public IEnumerator ShowAdDialog()
    {
        // HideAdDialog moves the banner back up by the same 500, so both offsets must stay equal.
        iTween.MoveTo(mainBanner, iTween.Hash("y", mainBanner.transform.position.y - 500, "time", 1));
        yield return new WaitForSeconds(1f);
        adDialog.transform.parent.gameObject.SetActive(true);
        GameObject.Find("DialogController").GetComponent<DialogHandler>().SendMessage("Enable_Disable_Buttons", false);
    }
    public void ShowAdDialogHelper()
    {
        StartCoroutine(ShowAdDialog());
        // Runs immediately, not after the one-second wait, because StartCoroutine returns at the
        // first yield.
        DestroyBanner();
    }

    // Hide ad dialog
    public IEnumerator HideAdDialog()
    {
        iTween.ScaleTo(adDialog, iTween.Hash("x", 0, "y", 0, "time", 0.5, "easetype", iTween.EaseType.linear, "delay", 0, "looptype", iTween.LoopType.none));
        yield return new WaitForSeconds(0.5f);
        adDialog.transform.parent.gameObject.SetActive(false);
        GameObject.Find("DialogController").GetComponent<DialogHandler>().SendMessage("Enable_Disable_Buttons", true);
        iTween.MoveTo(mainBanner, iTween.Hash("y", mainBanner.transform.position.y + 500, "time", 1));
        ShowBanner();
    }
    public void HideAdDialogHelper()
    {
        StartCoroutine(HideAdDialog());
    }
}
