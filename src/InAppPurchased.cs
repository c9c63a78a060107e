/*
 * Starts a store purchase when this 2D collider is clicked, picking the product from inappNumber.
 * Only values 2 and 5 call InAppBtn.PurchaseCall on the "OpenIAB" object; every other value does
 * nothing. The static clicked flag is shared by all instances.
 */
using UnityEngine;

public class InAppPurchased : MonoBehaviour 
{
    public int inappNumber;

    Animator anim;
    public Camera camera;

    // Use for click safety
    static bool clicked = false;

	// Use this for initialization
	void Start () 
    {
        anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Because clicked is static, the first click on any InAppPurchased blocks every other
        // instance until Clicked runs.
        if (Utility.isClicked_2D(GetComponent<Collider2D>()) && !clicked)
        {
            clicked = true;
            // The flag is set before the switch, so even a number that does nothing (0, 1, 3, 4 or
            // others) still blocks further clicks.
            switch (inappNumber)
            {
                case 0:
                    break;

                case 1:
                    break;

                case 2:
                    {
                        GameObject.Find("OpenIAB").GetComponent<InAppBtn>().PurchaseCall("thispremium_pack");
                    }
                    break;

                case 3:
                    break;

                case 4:
                    break;

                case 5:
                    {
                        GameObject.Find("OpenIAB").GetComponent<InAppBtn>().PurchaseCall("thisbuy_pro");
                    }
                    break;

                default:
                    break;

            }
        }
    }
    /// <summary>
    /// Clears the shared flag and then makes the same purchase call as Update for this inappNumber.
    /// </summary>
    void Clicked()
    {
        clicked = false;
        switch (inappNumber)
        {
            case 0:
                break;

            case 1:
                break;

            case 2:
                {
                    GameObject.Find("OpenIAB").GetComponent<InAppBtn>().PurchaseCall("thispremium_pack");
                }
                break;

            case 3:
                break;

            case 4:
                break;

            case 5:
                {
                    GameObject.Find("OpenIAB").GetComponent<InAppBtn>().PurchaseCall("thisbuy_pro");
                }
                break;
            default:
                break;

        }

    }

}
