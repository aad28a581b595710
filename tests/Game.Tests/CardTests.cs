/*
 * Buys card packs on the card screen and checks what a purchase changes: the coin balance, the
 * saved card list in DataManager and the ObscuredPrefs counters. It also checks what is refused
 * when coins are short or the card list is too long. Tests seed state directly, by giving coins or
 * adding cards, before driving clicks, so each asserted number follows from that seeded start.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Soomla.Store;
using UnityEngine;
using static SelectTests;
using static GameRun;

public class CardTests
{
	static int Coins() { return StoreInventory.GetItemBalance("currency_coin"); }

	[Fact]
	public void FivePackTakesItsPriceSavesFiveCardsAndRaisesTheCounters()
	{
		using (GameRun run = PlainTitle())
		{
			// With the 100 coins a plain start holds, the balance becomes 450; the later assert of
			// 0 means the five-card pack costs exactly 450.
			StoreInventory.GiveItem("currency_coin", 350);
			run.Do("click card_Button", "wait 3", "click lvl1CardsPack_Container", "wait 0.5", "click yes_Button", "wait 1");
			Assert.Equal(0, Coins());
			Assert.Equal(15, DataManager.CS_SavedCardList.Count);
			// The five bought cards come after the ten starting ones, hence Skip(10); each must be
			// level 1 or 2.
			Assert.All(DataManager.CS_SavedCardList.Skip(10), c => Assert.InRange((int)c.i_cardInfoArray[1], 1, 2));
			Assert.Equal(5, ObscuredPrefs.GetInt("Lvl1CardCnt") + ObscuredPrefs.GetInt("Lvl2CardCnt"));
			Assert.Equal(1, ObscuredPrefs.GetInt("FiveCardsOfLevel1Cnt"));

			run.Restart();
			run.ToTitle();
			Assert.Equal(15, DataManager.CS_SavedCardList.Count);
			Assert.Equal(0, Coins());
		}
	}

	[Fact]
	public void ShortOfCoinsOffersTheStoreAndYesGoesThere()
	{
		using (GameRun run = PlainTitle())
		{
			run.Do("click card_Button", "wait 3", "click lvl2CardPack_Container", "wait 0.5");
			Assert.Equal(Text(50006), InfoPopUpText());
			Assert.Null(GameObject.Find("popUp_CardPack(Clone)"));

			run.Do("click yes_Button", "wait 3");
			Assert.Equal(6, Scene());
			Assert.Equal(100, Coins());
			Assert.Equal(10, DataManager.CS_SavedCardList.Count);
		}
	}

	[Fact]
	public void PackIsRefusedOnceTheSavedCardsPassTwoHundred()
	{
		using (GameRun run = PlainTitle())
		{
			// 190 cards added to the ten starting ones make 200, and the bought pack's card makes
			// 201, which is past the limit for the next attempt.
			for (int i = 0; i < 190; i++)
				DataManager.CS_SavedCardList.Add(Util.Card.CS_NewCard(1, 0));
			StoreInventory.GiveItem("currency_coin", 100);
			run.Do("click card_Button", "wait 3", "click lvl1CardPack_Container", "wait 0.5", "click yes_Button", "wait 1");
			Assert.Equal(201, DataManager.CS_SavedCardList.Count);

			// Coins went from 100 to 200 and the first pack took 100. The retry is refused, so the
			// card list stays at 201 and the coins stay at 100.
			run.Do("click cardPacks_Button", "wait 5", "click retry_Button", "wait 0.5", "click yes_Button", "wait 0.5");
			Assert.Equal(Text(50005), InfoPopUpText());
			Assert.Equal(201, DataManager.CS_SavedCardList.Count);
			Assert.Equal(100, Coins());
		}
	}

	[Fact]
	public void RevealShowsTheCardAndEscapeClosesItsInfoThenTheRevealThenLeaves()
	{
		using (GameRun run = PlainTitle())
		{
			run.Do("click card_Button", "wait 3");
			Assert.Equal("100", Label("coinInfo_Label"));
			run.Do("click lvl1CardPack_Container", "wait 0.5", "click yes_Button", "wait 1", "click cardPacks_Button", "wait 5");
			Snake_Card cs_Card = DataManager.CS_SavedCardList.Last();
			Assert.Equal("0", Label("coinInfo_Label"));
			const string s_result = "effect_Panel/effect_SingleCardPack(Clone)/result_Container/cardInfo_Widget/";
			Assert.Equal("Lv." + cs_Card.i_cardInfoArray[1] + " Card", Label(s_result + "level_Label"));
			Assert.Equal(Text(cs_Card.i_cardInfoArray[0]), Label(s_result + "cardName_Label"));

			run.Do("click card_Widget", "wait 0.5");
			Assert.Same(cs_Card, GameObject.Find("popUp_CardInfo(Clone)").GetComponent<NGUIPopUp_CardInfo>().cs_Card);
			run.Do("key Escape", "wait 1");
			Assert.Null(GameObject.Find("popUp_CardInfo(Clone)"));
			Assert.NotNull(GameObject.Find("effect_SingleCardPack(Clone)"));
			run.Do("key Escape", "wait 1");
			Assert.Null(GameObject.Find("effect_SingleCardPack(Clone)"));
			Assert.Equal(4, Scene());
			run.Do("key Escape", "wait 3");
			Assert.Equal(1, Scene());
		}
	}
}
