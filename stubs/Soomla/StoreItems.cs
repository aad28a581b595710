// Stand-in for Soomla Store's item model: currencies, currency packs, goods and their purchase types.
using System.Globalization;

namespace Soomla.Store
{
	public interface IStoreAssets
	{
		VirtualCurrency[] GetCurrencies();
		VirtualCurrencyPack[] GetCurrencyPacks();
	}

	public abstract class VirtualItem
	{
		public string Name;
		public string ItemId;
	}

	public class VirtualCurrency : VirtualItem {}

	public abstract class PurchasableVirtualItem : VirtualItem
	{
		public PurchaseType PurchaseType;
	}

	public class VirtualCurrencyPack : PurchasableVirtualItem
	{
		public int CurrencyAmount;
		public string CurrencyItemId;
	}

	public class VirtualGood : PurchasableVirtualItem {}
	public class EquippableVG : VirtualGood {}
	public class UpgradeVG : VirtualGood {}

	public abstract class PurchaseType {}

	public class PurchaseWithMarket : PurchaseType
	{
		public MarketItem MarketItem;

		public PurchaseWithMarket(string productId, double price) { MarketItem = new MarketItem(productId, price); }
	}

	public class MarketItem
	{
		public string ProductId;
		public double Price;
		// The price as the market shows it (here in US dollars).
		public string MarketPriceAndCurrency { get { return "$" + Price.ToString("0.00", CultureInfo.InvariantCulture); } }

		public MarketItem(string productId, double price) { ProductId = productId; Price = price; }
	}
}
