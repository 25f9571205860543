using UnityEngine;
using Soomla.Store;

namespace Soomla
{
	/// <summary>
	/// This class defines our game's economy, which includes virtual goods, virtual currencies,
	/// currency packs, and virtual categories.
	/// </summary>
	public class StoreAssets : IStoreAssets {
		/// static details about the virtual items.
		public const string My_Gun_Shop_Coin_2000_ID = "my_gun_shop_coin_2000";
		/// <summary>
		/// Each ID must match the product ID registered with the market and the item ID of its good
		/// below.
		/// </summary>
		public const string My_Gun_Shop_Coin_5000_ID = "my_gun_shop_coin_5000";
		public const string My_Gun_Shop_Coin_8000_ID = "my_gun_shop_coin_8000";
		public const string My_Gun_Shop_Coin_15000_ID = "my_gun_shop_coin_15000";
		public const string My_Gun_Shop_No_Ads_ID = "my_gun_shop_no_ads";

		/** Virtual Goods **/

		public static VirtualGood My_Gun_Shop_Coin_2000_Product = new SingleUseVG(
			"2000 Coins", // name
			"Get 2000 Coins", // description
			"my_gun_shop_coin_2000", // item id
			new PurchaseWithMarket(My_Gun_Shop_Coin_2000_ID,1.99)); // the way this virtual good is purchased

		/// <summary>
		/// SingleUseVG can be bought repeatedly; each purchase adds one unit to the item balance.
		/// </summary>
		public static VirtualGood My_Gun_Shop_Coin_5000_Product = new SingleUseVG(
			"5000 Coins", // name
			"Get 5000 Coins", // description
			"my_gun_shop_coin_5000", // item id
			new PurchaseWithMarket(My_Gun_Shop_Coin_5000_ID,3.99)); // the way this virtual good is purchased

		public static VirtualGood My_Gun_Shop_Coin_8000_Product = new SingleUseVG(
			"8000 Coins", // name
			"Get 8000 Coins", // description
			"my_gun_shop_coin_8000", // item id
			new PurchaseWithMarket(My_Gun_Shop_Coin_8000_ID,5.99)); // the way this virtual good is purchased

		public static VirtualGood My_Gun_Shop_Coin_15000_Product = new SingleUseVG(
			"15000 Coins", // name
			"Get 15000 Coins", // description
			"my_gun_shop_coin_15000", // item id
			new PurchaseWithMarket(My_Gun_Shop_Coin_15000_ID,9.99)); // the way this virtual good is purchased

		/// <summary>
		/// No Ads is also defined as a single-use good, so a second purchase is not blocked here.
		/// </summary>
		public static VirtualGood My_Gun_Shop_No_Ads_Product = new SingleUseVG(
			"No Ads", // name
			"No More Ads!", // description
			"my_gun_shop_no_ads", // item id
			new PurchaseWithMarket(My_Gun_Shop_No_Ads_ID,4.99)); // the way this virtual good is purchased

		/// Current version of the game's economy. Increment this when necessary.
		public int GetVersion() {
			// Soomla compares this with the stored economy version; raise it when the goods below
			// change so the stored definitions are refreshed.
			return 0;
		}

		/// Gets currency definitions.
		public VirtualCurrency[] GetCurrencies() {
			// No virtual currency is defined; the coin packs are sold as goods instead.
			return new VirtualCurrency[]{
			};
		}

		/// Gets the goods definitions.
		public VirtualGood[] GetGoods() {
			// Only goods listed here are known to the store; a new ID constant has no effect until
			// its good is added.
			return new VirtualGood[] {My_Gun_Shop_Coin_2000_Product,My_Gun_Shop_Coin_5000_Product,My_Gun_Shop_Coin_8000_Product,My_Gun_Shop_Coin_15000_Product,My_Gun_Shop_No_Ads_Product};
		}

		/// Gets the currency pack definitions.
		public VirtualCurrencyPack[] GetCurrencyPacks() {
			return new VirtualCurrencyPack[] {
			};
		}

		/// <summary>
		/// Gets categories that are used when displaying the economy.
		/// </summary>
		public VirtualCategory[] GetCategories() {
			return new VirtualCategory[]{};
		}

	}
}
