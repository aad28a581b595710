// Stand-in for Soomla Store's SoomlaStore, StoreInfo and StoreInventory: a local virtual economy whose
// balances are kept in the engine stand-in's PlayerPrefs; market purchases go to MarketBilling.
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store
{
	/// <summary>
	/// Only currencies and currency packs are registered, and balances are kept as PlayerPrefs
	/// ints, so GiveItem on a good throws on its VirtualCurrency cast, unlike Soomla Store, where
	/// goods have balances too.
	/// </summary>
	public static class SoomlaStore
	{
		public static bool Initialized;

		public static void Initialize(IStoreAssets storeAssets)
		{
			foreach (VirtualCurrency currency in storeAssets.GetCurrencies()) StoreInfo.Items[currency.ItemId] = currency;
			foreach (VirtualCurrencyPack pack in storeAssets.GetCurrencyPacks()) StoreInfo.Items[pack.ItemId] = pack;
			Initialized = true;
			StoreEvents.OnSoomlaStoreInitialized();
		}
	}

	public static class StoreInfo
	{
		internal static Dictionary<string, VirtualItem> Items = new Dictionary<string, VirtualItem>();

		public static PurchasableVirtualItem GetPurchasableItemWithProductId(string productId)
		{
			foreach (VirtualItem item in Items.Values)
			{
				PurchaseWithMarket market = item is PurchasableVirtualItem ? ((PurchasableVirtualItem)item).PurchaseType as PurchaseWithMarket : null;
				if (market != null && market.MarketItem.ProductId == productId) return (PurchasableVirtualItem)item;
			}
			throw new KeyNotFoundException("No item with product id " + productId);
		}
	}

	public static class StoreInventory
	{
		public static int GetItemBalance(string itemId) { return PlayerPrefs.GetInt("soomla.balance." + itemId, 0); }

		public static void GiveItem(string itemId, int amount)
		{
			VirtualCurrency currency = (VirtualCurrency)StoreInfo.Items[itemId];
			int balance = GetItemBalance(itemId) + amount;
			PlayerPrefs.SetInt("soomla.balance." + itemId, balance);
			StoreEvents.OnCurrencyBalanceChanged(currency, balance, amount);
		}

		public static void TakeItem(string itemId, int amount) { GiveItem(itemId, -amount); }

		// Only currency packs sold on the market are for sale; the market answers through MarketBilling.
		public static void BuyItem(string itemId)
		{
			VirtualCurrencyPack pack = (VirtualCurrencyPack)StoreInfo.Items[itemId];
			StoreEvents.OnMarketPurchaseStarted(pack);
			if (!MarketBilling.Purchase(((PurchaseWithMarket)pack.PurchaseType).MarketItem))
			{
				StoreEvents.OnMarketPurchaseCancelled(pack);
				return;
			}
			GiveItem(pack.CurrencyItemId, pack.CurrencyAmount);
			StoreEvents.OnMarketPurchase(pack, "", new Dictionary<string, string>());
		}
	}
}
