/*
 * Drives the store, scene 6, from a plain Title and checks coin purchases through the Soomla
 * currency balance and the coin labels. A purchase is reported unpaid unless
 * MarketBilling.TestPays is set; the paid test sets it and resets it in finally. run.Do returns
 * text that the tests search for the billing's markers.
 */
using Soomla.Store;
using UnityEngine;
using UnityEngine.SceneManagement;
using static GameRun;

public class StoreTests
{
	/// <summary>
	/// Leaves the caller's run in the store, and fails early if the scene did not load.
	/// </summary>
	static void ToStore(GameRun run)
	{
		run.ToPlainTitle();
		run.Do("click store_Button", "wait 2");
		Assert.Equal(6, SceneManager.GetActiveScene().buildIndex);
	}

	/// <summary>
	/// Balance of the "currency_coin" item in the Soomla store inventory.
	/// </summary>
	static int Coins() { return StoreInventory.GetItemBalance("currency_coin"); }

	[Fact]
	public void UnpaidPurchaseShowsTheFailureAndLeavesTheCoins()
	{
		using (GameRun run = new GameRun())
		{
			ToStore(run);
			int i_coins = Coins();
			// A pack with extra coins is priced by its total (3000 + 300).
			Assert.Equal("$2.99", Label("coinPack3300_Container/price_Label"));
			// With TestPays off, the billing answers unpaid, and the product pop-up must close
			// with the failure message.
			Assert.Contains("unpaid", run.Do("click coinPack3300_Container", "wait 1", "click yes_Button", "wait 1"));
			Assert.Null(GameObject.Find("popUp_ProductPack(Clone)"));
			Assert.Equal(Text(50026), Label("popUp_Info(Clone)/info_Container/info_Label"));
			// Both the balance and its label must stay at the starting value.
			Assert.Equal(i_coins, Coins());
			Assert.Equal(i_coins.ToString(), Label("coinInfo_Label"));

			// The purchase lock is released: the next purchase reaches the billing again.
			run.Do("click no_Button", "wait 1");
			Assert.Contains("Billing: ", run.Do("click coinPack1000_Container", "wait 1", "click yes_Button", "wait 1"));
		}
	}

	[Fact]
	public void PaidPurchaseAddsThePacksCoinsWithTheRewardPopUp()
	{
		using (GameRun run = new GameRun())
		{
			ToStore(run);
			int i_coins = Coins();
			// The flag is static, so finally resets it even when the clicks throw, which keeps
			// later tests unpaid.
			MarketBilling.TestPays = true;
			try
			{
				run.Do("click coinPack3300_Container", "wait 1", "click yes_Button", "wait 1");
			}
			finally
			{
				MarketBilling.TestPays = false;
			}
			// The pack adds its whole 3300, not only the 3000 base.
			Assert.Equal(i_coins + 3300, Coins());
			Assert.Equal(Text(50022), Label("popUp_Reward(Clone)/info_Container/info_Label"));
			Assert.Equal("3300", Label("popUp_Reward(Clone)/info_Container/coin_Label"));
			Assert.Equal((i_coins + 3300).ToString(), Label("coinInfo_Label"));

			// Escape closes the reward first and stays in the store.
			run.Do("key Escape", "wait 1");
			Assert.Null(GameObject.Find("popUp_Reward(Clone)"));
			Assert.Equal(6, SceneManager.GetActiveScene().buildIndex);
		}
	}

	[Fact]
	public void EscapeClosesTheProductPopUpWithoutBuyingAndBackLeavesForTitle()
	{
		using (GameRun run = new GameRun())
		{
			ToStore(run);
			// Escape on the product pop-up must close it without reaching the billing.
			Assert.DoesNotContain("Billing", run.Do("click coinPack1000_Container", "wait 1", "key Escape", "wait 1"));
			Assert.Null(GameObject.Find("popUp_ProductPack(Clone)"));
			Assert.Equal(6, SceneManager.GetActiveScene().buildIndex);

			run.Do("click back_Button", "wait 2");
			Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
		}
	}

	[Fact]
	public void EscapeWithNothingOpenLeavesForTitle()
	{
		using (GameRun run = new GameRun())
		{
			ToStore(run);
			run.Do("key Escape", "wait 2");
			Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
		}
	}
}
