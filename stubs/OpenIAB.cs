// Stand-in for the OpenIAB billing plug-in (not its code): a store that never sells anything. Its
// price table is empty unless a test fills it; empty, init reports billing as not supported.
using System;
using System.Collections.Generic;

namespace OnePF {

	public enum OptionsVerifyMode {VERIFY_EVERYTHING};
	public enum SearchStrategy {INSTALLER_THEN_BEST_FIT};

	public class Options {
		public int checkInventoryTimeoutMs;
		public int discoveryTimeoutMs;
		public bool checkInventory;
		public OptionsVerifyMode verifyMode;
		public string[] prefferedStoreNames;
		public string[] availableStoreNames;
		public Dictionary<string, string> storeKeys;
		public SearchStrategy storeSearchStrategy;
	}

	public class OpenIAB_Android {
		public const string STORE_GOOGLE = "com.google.play";
	}

	public class SkuDetails {
		public string Price;
	}

	public class Inventory {
		internal Dictionary<string, SkuDetails> details = new Dictionary<string, SkuDetails>();

		public SkuDetails GetSkuDetails(string sku){
			SkuDetails d;
			this.details.TryGetValue(sku, out d);
			return d;
		}
	}

	public class OpenIABEventManager {
		public static Action billingSupportedEvent;
		public static Action<string> billingNotSupportedEvent;
		public static Action<Inventory> queryInventorySucceededEvent;
		public static Action<string> queryInventoryFailedEvent;
	}

	public class OpenIAB {
		/// <summary>
		/// The stand-in store's prices by store SKU; only a test fills it.
		/// </summary>
		public static Dictionary<string, string> Prices = new Dictionary<string, string>();
		private static Dictionary<string, string> skus = new Dictionary<string, string>();

		/// <summary>
		/// storeName is ignored, so one mapping serves every store, where OpenIAB keeps a mapping
		/// for each store.
		/// </summary>
		public static void mapSku(string sku, string storeName, string storeSku){
			skus[sku] = storeSku;
		}

		/// <summary>
		/// Options are ignored and the result event is raised at once inside this call, where
		/// OpenIAB connects to the store in the background.
		/// </summary>
		public static void init(Options options){
			if (Prices.Count == 0) {
				if (OpenIABEventManager.billingNotSupportedEvent != null) OpenIABEventManager.billingNotSupportedEvent("Billing service unavailable on device.");
			} else if (OpenIABEventManager.billingSupportedEvent != null) {
				OpenIABEventManager.billingSupportedEvent();
			}
		}

		public static void queryInventory(string[] inventorySkus){
			Inventory inventory = new Inventory();
			foreach (string sku in inventorySkus) {
				string storeSku, price;
				if (!skus.TryGetValue(sku, out storeSku)) storeSku = sku;
				if (Prices.TryGetValue(storeSku, out price)) inventory.details[sku] = new SkuDetails { Price = price };
			}
			if (OpenIABEventManager.queryInventorySucceededEvent != null) OpenIABEventManager.queryInventorySucceededEvent(inventory);
		}
	}
}
