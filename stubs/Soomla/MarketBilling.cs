// Stand-in for the market's billing service behind Soomla: no payment can be made here, so every
// purchase answers unpaid. Nothing in the game sets TestPays; only a test's own call does.
using UnityEngine;

namespace Soomla.Store
{
	public static class MarketBilling
	{
		public static bool TestPays { get; set; }

		internal static bool Purchase(MarketItem item)
		{
			Debug.Log("Billing: " + item.ProductId + " for " + item.MarketPriceAndCurrency + (TestPays ? " paid" : " unpaid"));
			return TestPays;
		}
	}
}
