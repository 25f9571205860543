// Stand-in for the Soomla store SDK and its billing: the goods and the key-value storage live in
// memory, and the market answers every purchase unpaid. Only a test's own call (MarketPays, seen by
// the tests alone) makes it pay. No store or server is reached. Each purchase prints one line.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo ("Tests")]

namespace Soomla {

	public static class KeyValueStorage {
		static readonly Dictionary<string, string> values = new Dictionary<string, string> ();

		/// <summary>
		/// null when unset.
		/// </summary>
		public static string GetValue (string key) {
			string value;
			return values.TryGetValue (key, out value) ? value : null;
		}

		public static void SetValue (string key, string val) {
			values[key] = val;
		}
	}
}

namespace Soomla.Store {

	public interface IStoreAssets {
		int GetVersion ();
		VirtualCurrency[] GetCurrencies ();
		VirtualGood[] GetGoods ();
		VirtualCurrencyPack[] GetCurrencyPacks ();
		VirtualCategory[] GetCategories ();
	}

	public class PurchaseWithMarket {
		public PurchaseWithMarket (string productId, double price) {
		}
	}

	public abstract class PurchasableVirtualItem {
		public string ID;
	}

	public abstract class VirtualGood : PurchasableVirtualItem {
	}

	public class SingleUseVG : VirtualGood {
		public SingleUseVG (string name, string description, string itemId, PurchaseWithMarket purchaseType) {
			ID = itemId;
		}
	}

	public class EquippableVG : VirtualGood {
	}

	public class UpgradeVG : VirtualGood {
	}

	public class VirtualCurrency {
	}

	public class VirtualCurrencyPack {
	}

	public class VirtualCategory {
	}

	public static class SoomlaStore {
		internal static readonly Dictionary<string, VirtualGood> goods = new Dictionary<string, VirtualGood> ();

		/// <summary>
		/// Keeps the goods by item ID.
		/// </summary>
		public static void Initialize (IStoreAssets storeAssets) {
			foreach (var good in storeAssets.GetGoods ()) {
				goods[good.ID] = good;
			}
			Console.WriteLine ("Soomla: store initialized with " + goods.Count + " goods");
			StoreEvents.OnSoomlaStoreInitialized?.Invoke ();
		}
	}

	public static class StoreEvents {
		public static Action OnSoomlaStoreInitialized, OnBillingSupported, OnBillingNotSupported, OnRestoreTransactionsStarted, OnIabServiceStarted, OnIabServiceStopped;
		public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
		public static Action<PurchasableVirtualItem> OnMarketRefund, OnMarketPurchaseStarted, OnItemPurchaseStarted, OnMarketPurchaseCancelled;
		public static Action<PurchasableVirtualItem, string> OnItemPurchased;
		public static Action<EquippableVG> OnGoodEquipped, OnGoodUnEquipped;
		public static Action<VirtualGood, UpgradeVG> OnGoodUpgrade;
		public static Action<VirtualCurrency, int, int> OnCurrencyBalanceChanged;
		public static Action<VirtualGood, int, int> OnGoodBalanceChanged;
		public static Action<bool> OnRestoreTransactionsFinished;
		public static Action<int> OnUnexpectedStoreError;
	}

	public static class StoreInventory {
		/// <summary>
		/// Set by a test's own call alone: then the market pays.
		/// </summary>
		internal static bool MarketPays;

		public static void BuyItem (string itemId) {
			VirtualGood good;
			if (!SoomlaStore.goods.TryGetValue (itemId, out good)) {
				Console.WriteLine ("Soomla: unknown item " + itemId);
				StoreEvents.OnUnexpectedStoreError?.Invoke (0);
				return;
			}
			StoreEvents.OnItemPurchaseStarted?.Invoke (good);
			StoreEvents.OnMarketPurchaseStarted?.Invoke (good);
			if (!MarketPays) {
				Console.WriteLine ("Soomla: purchase of " + itemId + " cancelled, unpaid");
				StoreEvents.OnMarketPurchaseCancelled?.Invoke (good);
				return;
			}
			Console.WriteLine ("Soomla: purchase of " + itemId + " paid");
			StoreEvents.OnMarketPurchase?.Invoke (good, "", new Dictionary<string, string> ());
			StoreEvents.OnItemPurchased?.Invoke (good, "");
		}
	}
}
