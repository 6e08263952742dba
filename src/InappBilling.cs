/*
 * Sets up in-app billing through OpenIAB for a single Google Play product and records the
 * product's price. Unity calls OnEnable before Start, so the static event handlers are attached
 * before InitialiseIAB calls OpenIAB.init. When billing is supported, the flag is set and the
 * inventory is queried for the one SKU. A successful query writes the SKU's price to
 * GlobalData.StorePrice. Billing being unsupported and a failed query both go to billingError,
 * which logs the error to the console and to analytics.
 */
using UnityEngine;
using System.Collections.Generic;
using OnePF;


public class InappBilling : MonoBehaviour {

	/// <summary>
	/// Static, so every instance's IsInitialised reads the same value; billingSupportedEvent is the
	/// only place that sets it, and the code shown never sets it back to false.
	/// </summary>
	private static bool _IsInitialised = false;
	public bool IsInitialised { 
		get
		{
			return _IsInitialised;
		}
	}

	void OnEnable()
	{
		// Listen to billing events
		OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
		// One handler serves both failure events, so analytics files an inventory failure under
		// ACT_ERR_NO_BILLING too.
		OpenIABEventManager.billingNotSupportedEvent += billingError;
		OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent += billingError;
	}

	/// <summary>
	/// Removing the handlers here keeps a disable and re-enable from subscribing them twice, which
	/// would run each one twice per event.
	/// </summary>
	void OnDisable()
	{
		// Remove all event handlers
		OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent -= billingError;
		OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent -= billingError;
	}

	public static void billingSupportedEvent()
	{
		_IsInitialised = true;
		// This SKU must match the one mapped in InitialiseIAB and the one read back in
		// queryInventorySucceededEvent.
		string[]	skus = {"premium_donate_pack"};
		OpenIAB.queryInventory( skus );
	}
	
	public static void billingError( string error )
	{
		Debug.Log("Billing Error: " + error);
		// Needs GameAnalytics.SetInstance to have run; otherwise GetInstance returns null and this
		// call throws.
		GameAnalytics.GetInstance().LogEvent(GameAnalytics.CAT_ERRORS, GameAnalytics.ACT_ERR_NO_BILLING, error, 0);
	}

	public static void queryInventorySucceededEvent( OnePF.Inventory inventory )
	{
		// A null inventory leaves GlobalData.StorePrice as it was.
		if (inventory != null){

			// If the returned inventory lacks this SKU, GetSkuDetails returns null and reading Price
			// throws.
			GlobalData.StorePrice = inventory.GetSkuDetails("premium_donate_pack").Price;
		
		}
	}

	void InitialiseIAB(){

		// map the sku
		OpenIAB.mapSku("premium_donate_pack", OpenIAB_Android.STORE_GOOGLE, "premium_donate_pack");

		// ask to inistialize IAB service
		string key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		var options = new OnePF.Options();
		// Timeouts are in milliseconds: 20000 gives the inventory check 20 seconds and 10000 gives
		// store discovery 10 seconds.
		options.checkInventoryTimeoutMs = 20000;
		options.discoveryTimeoutMs = 10000;
		options.checkInventory = false;
		options.verifyMode = OnePF.OptionsVerifyMode.VERIFY_EVERYTHING;
		// Google Play is the only store listed as preferred or available.
		options.prefferedStoreNames = new string[] { OpenIAB_Android.STORE_GOOGLE };
		options.availableStoreNames = new string[] { OpenIAB_Android.STORE_GOOGLE };
		// Pairs the Google store with the key string above, for use under VERIFY_EVERYTHING.
		options.storeKeys = new Dictionary<string, string> {{OpenIAB_Android.STORE_GOOGLE, key}};
		options.storeSearchStrategy = OnePF.SearchStrategy.INSTALLER_THEN_BEST_FIT;
		OpenIAB.init(options);
	}

	void Start () {

		// Unity runs Start once, after OnEnable, so the billing handlers are already subscribed
		// when init starts.
		InitialiseIAB();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
