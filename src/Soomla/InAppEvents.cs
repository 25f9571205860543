/*
 * Hooks into Soomla store events in Start. Only completed market purchases lead to any action;
 * every other handler is empty. Buying "my_gun_shop_no_ads" destroys the AdMob banner and
 * interstitial held in static fields by BannerAdmob and InterstAdmob. It also writes "True" under
 * the "MyGunShop" key and sets AppController.PurchaseDone. AddsChecker reads that key every frame
 * to hide ad objects and set AppController.NoAds, which stops the banner and interstitial code.
 */
using UnityEngine;
using System.Collections.Generic;

using Soomla.Store;

namespace Soomla {
	public class InAppEvents : MonoBehaviour {
		static Dictionary<string, int> io;

		/// <summary>
		/// Handlers are attached in Start, so store events raised before this object starts are not
		/// received here.
		/// </summary>
		public void Start() {
			StoreEvents.OnMarketPurchase += onMarketPurchase;
			StoreEvents.OnMarketRefund += onMarketRefund;
			StoreEvents.OnItemPurchased += onItemPurchased;
			StoreEvents.OnGoodEquipped += onGoodEquipped;
			StoreEvents.OnGoodUnEquipped += onGoodUnequipped;
			StoreEvents.OnGoodUpgrade += onGoodUpgrade;
			StoreEvents.OnBillingSupported += onBillingSupported;
			StoreEvents.OnBillingNotSupported += onBillingNotSupported;
			StoreEvents.OnMarketPurchaseStarted += onMarketPurchaseStarted;
			StoreEvents.OnItemPurchaseStarted += onItemPurchaseStarted;
			StoreEvents.OnCurrencyBalanceChanged += onCurrencyBalanceChanged;
			StoreEvents.OnGoodBalanceChanged += onGoodBalanceChanged;
			StoreEvents.OnMarketPurchaseCancelled += onMarketPurchaseCancelled;
			StoreEvents.OnRestoreTransactionsStarted += onRestoreTransactionsStarted;
			StoreEvents.OnRestoreTransactionsFinished += onRestoreTransactionsFinished;
			StoreEvents.OnUnexpectedStoreError += onUnexpectedStoreError;
			StoreEvents.OnIabServiceStarted += onIabServiceStarted;
			StoreEvents.OnIabServiceStopped += onIabServiceStopped;
		}

		public void onUnexpectedStoreError(int errorCode) {
		}
		public void onMarketPurchase(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra) {
			// The purchased item is matched by its store ID string.
			switch (pvi.ID) {
			case "my_gun_shop_coin_2000":
				break;
			
			case "my_gun_shop_coin_5000":
				break;
				
			case "my_gun_shop_coin_8000":
				break;
				
			case "my_gun_shop_coin_15000":
				break;
			case "my_gun_shop_no_ads":

				// The ads on screen are destroyed at once, without waiting for AddsChecker to act
				// on the stored flag.
				global::BannerAdmob.bannerView.Destroy ();
				global::InterstAdmob.interstitial.Destroy ();
				// This stores the no-ads purchase in Soomla's key-value storage; AddsChecker
				// checks it against the string "True".
				KeyValueStorage.SetValue ("MyGunShop", "True");
				AppController.PurchaseDone = true;

				break;
			}

		}
		
		public void onMarketRefund(PurchasableVirtualItem pvi) {
		}
		
		public void onItemPurchased(PurchasableVirtualItem pvi, string payload) {
		}
		
		public void onGoodEquipped(EquippableVG good) {
		}
		
		public void onGoodUnequipped(EquippableVG good) {	
		}
		
		public void onGoodUpgrade(VirtualGood good, UpgradeVG currentUpgrade) {
		}
		
		public void onBillingSupported() {
		}
		
		public void onBillingNotSupported() {
		}
		
		public void onMarketPurchaseStarted(PurchasableVirtualItem pvi) {
		}
		
		public void onItemPurchaseStarted(PurchasableVirtualItem pvi) {
		}
		
		public void onMarketPurchaseCancelled(PurchasableVirtualItem pvi) {
		}
		
		public void onCurrencyBalanceChanged(VirtualCurrency virtualCurrency, int balance, int amountAdded) {
		}
		
		public void onGoodBalanceChanged(VirtualGood good, int balance, int amountAdded) {
		}
		
		public void onRestoreTransactionsStarted() {
		}
		
		public void onRestoreTransactionsFinished(bool success) {
		}
		
		public void onIabServiceStarted() {
		}
		
		public void onIabServiceStopped() {
		}
	}
}
