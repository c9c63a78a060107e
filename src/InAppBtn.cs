/*
 * Sells a fixed set of coin, premium and pro products through OpenIAB on the Google store, and
 * restores owned items when billing starts. Start maps each product id and initializes billing.
 * The billing-supported event sets the flag that PurchaseCall needs and starts an inventory query.
 * The inventory result re-applies premium and ad removal and consumes any coin purchases still
 * held. A purchase that succeeds is routed by SKU in the same way. The object survives scene
 * loads, and it attaches its handlers in OnEnable and detaches them in OnDisable.
 */
using UnityEngine;
using System.Collections.Generic;
using OnePF;
using MiniJSON;

public class InAppBtn : MonoBehaviour
{
	private const string SKU = "sku";

	/// <summary>
	/// Coin products are consumables: each coin purchase is consumed as soon as the code sees it,
	/// so the user can buy it again.
	/// </summary>
	public const string SKU_100_COINS = "buy_100_coins_1";
	public const string SKU_150_COINS = "buy_150_coins_2";
	public const string SKU_200_COINS = "buy_200_coins_3";
	public const string SKU_250_COINS = "buy_2500_coins_4";

	/// <summary>
	/// Premium and pro are never consumed, so they stay owned and are applied again from inventory
	/// each time billing starts.
	/// </summary>
	public const string SKU_PREMIUM_PACK = "thispremium_pack";

	public const string SKU_BUY_PRO = "thisbuy_pro";

	/// <summary>
	/// Only the billing-supported and billing-not-supported handlers change this flag, and
	/// PurchaseCall does nothing while it is false.
	/// </summary>
	private bool _isInitialized = false;
	private Inventory _inventory = null;
	private string _label = string.Empty;
	
	/// <summary>
	/// The events are static, so OnDisable must remove exactly the handlers added here, or a
	/// disabled instance would keep receiving callbacks.
	/// </summary>
	private void OnEnable()
	{
		OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent += billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}
	
	private void OnDisable()
	{
		OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}

	void Awake()
	{
		// Keeps this listener alive across scene changes, so billing callbacks that arrive after a
		// new scene loads still reach a subscriber.
		DontDestroyOnLoad(gameObject);
	}

	// Use this for initialization
	void Start()
	{
		// Each call ties an app-side SKU to the id on the Google store; purchaseProduct and the
		// handlers below use the app-side names.
		OpenIAB.mapSku(SKU_100_COINS, OpenIAB_Android.STORE_GOOGLE, SKU_100_COINS);
		OpenIAB.mapSku(SKU_150_COINS, OpenIAB_Android.STORE_GOOGLE, SKU_150_COINS);
		OpenIAB.mapSku(SKU_200_COINS, OpenIAB_Android.STORE_GOOGLE, SKU_200_COINS);
		OpenIAB.mapSku(SKU_250_COINS, OpenIAB_Android.STORE_GOOGLE, "buy_250_coins_4");

		OpenIAB.mapSku(SKU_PREMIUM_PACK, OpenIAB_Android.STORE_GOOGLE, SKU_PREMIUM_PACK);

		OpenIAB.mapSku(SKU_BUY_PRO, OpenIAB_Android.STORE_GOOGLE, SKU_BUY_PRO);

		string TmpGooglePublicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

            // Google is the only store listed as preferred and as available. VERIFY_EVERYTHING has
            // purchases checked against the key given in storeKeys.
            Options opt = new Options();
            opt.checkInventory = false;
            opt.verifyMode = OptionsVerifyMode.VERIFY_EVERYTHING;
            opt.prefferedStoreNames = new string[] { OpenIAB_Android.STORE_GOOGLE};
            opt.availableStoreNames = new string[] { OpenIAB_Android.STORE_GOOGLE};
            opt.storeKeys = new Dictionary<string, string> { { OpenIAB_Android.STORE_GOOGLE,TmpGooglePublicKey}};
            opt.storeSearchStrategy = SearchStrategy.INSTALLER_THEN_BEST_FIT;
            // The result of init does not come back as a return value; it arrives later as
            // billingSupportedEvent or billingNotSupportedEvent.
            OpenIAB.init(opt);
	}

	/// <summary>
	/// productType must be an app-side SKU such as SKU_100_COINS. A call made before billing is
	/// confirmed is dropped without queueing and without an error. The empty string is the
	/// developer payload.
	/// </summary>
	public void PurchaseCall(string productType){
		Debug.Log ("Hi I Am in");
		if(_isInitialized)
		{
			Debug.Log ("Hi");
			OpenIAB.purchaseProduct (productType, string.Empty);
		}
	}

	private void billingSupportedEvent()
	{
		_isInitialized = true;
		Debug.Log( "billingSupportedEvent" );


		// Querying as soon as billing is confirmed restores owned items at startup; the result
		// arrives in queryInventorySucceededEvent.
		OpenIAB.queryInventory (new string[]{ SKU_BUY_PRO });
	}
	
	private void billingNotSupportedEvent( string error )
	{
		// A later not-supported event turns purchasing off again.
		_isInitialized = false;
		Debug.Log( "billingNotSupportedEvent: " + error );
	}

	private void queryInventorySucceededEvent( Inventory inventory )
	{
		Debug.Log( "queryInventorySucceededEvent: " + inventory );
		// A null inventory is skipped, so the stored entitlements stay as they were.
		if(inventory != null)
		{
			_label = inventory.ToString();
			_inventory = inventory;

			// GetPurchase returns null when the product is not owned, and ownership is the only
			// thing tested.
			Purchase purchasedPremium = inventory.GetPurchase (SKU_PREMIUM_PACK);
			bool premiumPurchased = purchasedPremium != null;
			Debug.Log ("User " + (premiumPurchased ? "HAS" : "HAS NOT") + " purchased premium pack");
			if(premiumPurchased)
			{
				Data.PremiumPurchased ();
			}


			Purchase purchasedCatPack = inventory.GetPurchase (SKU_BUY_PRO);
			bool catPackPurchased = purchasedCatPack != null;
			Debug.Log ("User " + (catPackPurchased ? "HAS" : "HAS NOT") + " purchased pro");
			if(catPackPurchased)
			{
				// Same steps as the pro case in purchaseSucceededEvent: the flag RemoveAds=1 is
				// saved and the banner on the AdMob object is destroyed. Keep the two places in
				// sync.
				PlayerPrefs.SetInt("RemoveAds", 1);
				PlayerPrefs.Save ();
				GameObject.Find ("AdMob").GetComponent<GoogleMobileAdsDemoScript>().DestroyBanner();
			}

					
			// A coin purchase found here was bought but not consumed earlier. Consuming it clears
			// it, and the outcome arrives through the consume events.
			Purchase powerCoin1 = inventory.GetPurchase(SKU_100_COINS);
			if(powerCoin1 != null)
			{
				OpenIAB.consumeProduct(inventory.GetPurchase (SKU_100_COINS));
			}

			Purchase powerCoin2 = inventory.GetPurchase(SKU_150_COINS);
			if(powerCoin2 != null)
			{
				OpenIAB.consumeProduct(inventory.GetPurchase (SKU_150_COINS));
			}

			Purchase powerCoin3 = inventory.GetPurchase(SKU_200_COINS);
			if(powerCoin3 != null)
			{
				OpenIAB.consumeProduct(inventory.GetPurchase (SKU_200_COINS));
			}

			Purchase powerCoin4 = inventory.GetPurchase(SKU_250_COINS);
			if(powerCoin4 != null)
			{
				OpenIAB.consumeProduct(inventory.GetPurchase (SKU_250_COINS));
			}

		}

	}

	private void queryInventoryFailedEvent( string error )
	{
		Debug.Log( "queryInventoryFailedEvent: " + error );
		// Only the error text is recorded; entitlements stay as saved.
		_label = error;
	}

	private void purchaseSucceededEvent( Purchase purchase )
	{
		Debug.Log( "purchaseSucceededEvent: " + purchase );
		_label = "PURCHASED:" + purchase.ToString();
		
		// A coin SKU is consumed, premium calls Data.PremiumPurchased, and pro saves ad removal
		// and removes the banner. Any other SKU only logs a warning.
		switch( purchase.Sku )
		{
		case SKU_100_COINS:
			OpenIAB.consumeProduct (purchase);
			break;
		case SKU_150_COINS:
			OpenIAB.consumeProduct (purchase);
			break;
		case SKU_200_COINS:
			OpenIAB.consumeProduct (purchase);
			break;
		case SKU_250_COINS:
			OpenIAB.consumeProduct (purchase);
			break;
		case SKU_PREMIUM_PACK:
			Data.PremiumPurchased ();
			break;
		case SKU_BUY_PRO:

			PlayerPrefs.SetInt("RemoveAds",1);
			PlayerPrefs.Save ();
			GameObject.Find ("AdMob").GetComponent<GoogleMobileAdsDemoScript>().DestroyBanner();

			break;

		default:
			Debug.LogWarning( "Unknown SKU: " + purchase.Sku );
			break;
		}
	}

	private void purchaseFailedEvent( int errorCode, string errorMessage )
	{
		Debug.Log( "purchaseFailedEvent: " + errorMessage );
		_label = "Purchase Failed: " + errorMessage;
	}

	private void consumePurchaseSucceededEvent( Purchase purchase )
	{
		Debug.Log( "consumePurchaseSucceededEvent: " + purchase );
		// A successful consume only records text here.
		_label = "CONSUMED: " + purchase.ToString();
	}

	private void consumePurchaseFailedEvent( string error )
	{
		Debug.Log( "consumePurchaseFailedEvent: " + error );
		_label = "Consume Failed: " + error;
	}

}
