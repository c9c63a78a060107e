/*
 * Starts a purchase of a fixed product id through the InAppBtn on the object named OpenIAB.
 */
using UnityEngine;

public class IAPCaller : MonoBehaviour
{
    GoogleAnalyticsV4 obj;
	void Start () {
	}
    public void CallUnityIAP()
    {
		OnClickedShowLog ();
        Debug.LogError("UIAPCaller");
		GameObject.Find ("OpenIAB").GetComponent<InAppBtn>().PurchaseCall("thispremium_pack");	
    }
	public void OnClickedShowLog()
	{
	}
}
