using Soomla.Store;

/// <summary>
/// The Soomla store's assets: the coin currency and the coin packs the Store scene sells.
/// A pack is bought by item id "coins_<total>" (StoreManager.V_BuyCoins) and priced by its market
/// product id (NGUIStore_ProductButton.S_GetMarketPrice); both name the pack by its total coins.
/// </summary>
public class SoomlaAssets : IStoreAssets
{
	// Currency ID of coins
	const string s_coinID = "currency_coin";
	// Market product ids share the game's reverse-domain id prefix (see GameCenterIDs)
	static readonly string s_productPrefix = GameCenterIDs.s_leaderboard_score.Substring(0, GameCenterIDs.s_leaderboard_score.LastIndexOf('.') + 1);

	public VirtualCurrency[] GetCurrencies()
	{
		return new VirtualCurrency[] { new VirtualCurrency { Name = "Coins", ItemId = s_coinID } };
	}

	public VirtualCurrencyPack[] GetCurrencyPacks()
	{
		return new VirtualCurrencyPack[] {
			CS_CoinPack(1000, 0.99),
			CS_CoinPack(3300, 2.99),
			CS_CoinPack(6000, 4.99),
			CS_CoinPack(13000, 9.99),
			CS_CoinPack(28000, 19.99),
			CS_CoinPack(45000, 29.99)
		};
	}

	// Pack giving i_total coins, sold on the market at d_price
	static VirtualCurrencyPack CS_CoinPack(int i_total, double d_price)
	{
		return new VirtualCurrencyPack {
			Name			= i_total + " Coins",
			ItemId			= "coins_" + i_total,
			CurrencyAmount	= i_total,
			CurrencyItemId	= s_coinID,
			PurchaseType	= new PurchaseWithMarket(s_productPrefix + i_total + "pack", d_price)
		};
	}
}
