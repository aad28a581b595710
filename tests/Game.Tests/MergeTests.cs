/*
 * Drives the merge screen: cards are tapped out of the grid into the select panel, then merged.
 * The tests check the saved card list, the ObscuredPrefs counters and the popups. ChosenCards
 * gathers the two main slots and the material array of MergeManager's select panel and drops empty
 * slots, so its count is the number of chosen cards. TapCards always taps the grid's first card,
 * which works only because a chosen card leaves the grid.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using static SelectTests;
using static GameRun;

public class MergeTests
{
	const string s_grid = "card_Panel/card_ScrollView/card_Grid";

	static NGUIMerge_SelectPanel Chosen() { return MergeManager.Instance.cs_SelectPanel; }

	// The grid names a card's object after its level and skills.
	static string Name(Snake_Card cs_Card) { return (4 - cs_Card.i_cardInfoArray[1]) + "_" + cs_Card.i_skillNoArray[0] + "_" + cs_Card.i_skillNoArray[1]; }

	// Taps the first card the grid shows, i_times times (a chosen card leaves the grid).
	static void TapCards(GameRun run, int i_times)
	{
		for (int i = 0; i < i_times; i++)
		{
			run.Do("click " + Name(Grid(s_grid)[0]));
		}
	}

	static List<Snake_Card> ChosenCards()
	{
		return new[] { Chosen().cs_Card1, Chosen().cs_Card2 }.Concat(Chosen().cs_MaterialCardArray).Where(c => c != null).ToList();
	}

	[Fact]
	public void HundredPercentMergeSavesTheCardOneLevelUpAndRemovesTheUsedOnes()
	{
		using (GameRun run = PlainTitle())
		{
			// One card added to the ten starting ones makes 11, so ten can be chosen and one stays
			// in the grid; after the merge that one and the new level-2 card remain, hence the
			// count of 2.
			DataManager.CS_SavedCardList.Add(Util.Card.CS_NewCard(1, 0));
			run.Do("click merge_Button", "wait 3");
			TapCards(run, 10);
			List<Snake_Card> li_Used = ChosenCards();
			Assert.Equal(10, li_Used.Count);
			run.Do("wait 2");
			// Ten level-1 cards read 100 percent, and nine read 90 in
			// RefusesTheCardThatWouldLeaveNoneUnchosen, so each adds 10.
			Assert.Equal("100", Label("merge_Panel/mergeInfo_Container/percent_Container/percent_Label"));

			// At 100 percent the last grid card is refused, so the chosen count stays at 10.
			TapCards(run, 1);
			Assert.Equal(Text(50001), InfoPopUpText());
			Assert.Equal(10, ChosenCards().Count);

			run.Do("key Escape", "wait 0.5", "click merge_Button", "wait 0.5", "click yes_Button");
			Snake_Card cs_Merged = DataManager.CS_SavedCardList.Single(c => c.i_cardInfoArray[1] == 2);
			Assert.Equal(2, DataManager.CS_SavedCardList.Count);
			Assert.DoesNotContain(DataManager.CS_SavedCardList, c => li_Used.Contains(c));
			// The merged card's skills must be the first skills of the first two chosen cards;
			// both sides are sorted, so their order does not matter.
			Assert.Equal(new[] { (int)li_Used[0].i_skillNoArray[0], (int)li_Used[1].i_skillNoArray[0] }.OrderBy(i => i),
				cs_Merged.i_skillNoArray.Select(i => (int)i).OrderBy(i => i));
			Assert.Equal(1, ObscuredPrefs.GetInt("100PerMergeCnt"));
			Assert.Equal(1, ObscuredPrefs.GetInt("Lvl1MergeCnt"));
			Assert.Equal(1, ObscuredPrefs.GetInt("Lvl2CardCnt"));

			run.Do("wait 10", "click ok_Button", "wait 1");
			Assert.Null(GameObject.Find("effect_MergeCard(Clone)"));
			run.Restart();
			run.ToTitle();
			Assert.Equal(2, DataManager.CS_SavedCardList.Count);
		}
	}

	[Fact]
	public void FailedMergeRemovesTheUsedCardsAndAddsNone()
	{
		using (GameRun run = PlainTitle())
		{
			run.Do("click merge_Button", "wait 3");
			TapCards(run, 3);
			List<Snake_Card> li_Used = ChosenCards();
			MergeManager.Instance.cs_MergePanel.i_mergePercent = 0;	// the roll (0 to 99) then always fails
			run.Do("click merge_Button", "wait 0.5", "click yes_Button", "wait 10");
			// Ten cards less the three used leave 7, all still level 1, because the failed merge
			// adds no card.
			Assert.Equal(7, DataManager.CS_SavedCardList.Count);
			Assert.DoesNotContain(DataManager.CS_SavedCardList, c => li_Used.Contains(c) || c.i_cardInfoArray[1] != 1);
			Assert.Equal(1, ObscuredPrefs.GetInt("Lvl1MergeCnt"));
			Assert.Equal(0, ObscuredPrefs.GetInt("Lvl2CardCnt"));
			Assert.Equal("", Label("effect_Panel/effect_MergeCard(Clone)/resultInfo_Container/cardInfo_Widget/level_Label"));
		}
	}

	[Fact]
	public void RefusesTheCardThatWouldLeaveNoneUnchosen()
	{
		using (GameRun run = PlainTitle())
		{
			run.Do("click merge_Button", "wait 3");
			// Nine taps from ten cards leave one in the grid; choosing it would leave none
			// unchosen, so that tap is refused.
			TapCards(run, 9);
			Assert.Single(Grid(s_grid));
			TapCards(run, 1);
			Assert.Equal(Text(50003), InfoPopUpText());
			Assert.Equal(9, ChosenCards().Count);
			Assert.Equal(90, (int)MergeManager.Instance.cs_MergePanel.i_mergePercent);
		}
	}

	[Fact]
	public void LevelFilterDescriptionsAndHeldCardInfoThenEscapeClosesEachBeforeLeaving()
	{
		using (GameRun run = PlainTitle())
		{
			run.Do("click merge_Button", "wait 3", "click level2_Button");
			Assert.Empty(Grid(s_grid));
			run.Do("click level0_Button", "click percentInfo_Button", "wait 0.5");
			Assert.Equal(10, Grid(s_grid).Count);
			Assert.Equal(Text(50012), Label("popUp_Panel/popUp_Description(Clone)/description_Container/description_Label"));

			run.Do("key Escape", "wait 1");
			Assert.Null(GameObject.Find("popUp_Description(Clone)"));
			Snake_Card cs_Card = Grid(s_grid)[0];
			// A press held for a second and then released opens the card's info instead of
			// choosing it, so nothing is chosen.
			run.Do("press " + Name(cs_Card), "wait 1", "release", "wait 0.5");
			Assert.Same(cs_Card, GameObject.Find("popUp_CardInfo(Clone)").GetComponent<NGUIPopUp_CardInfo>().cs_Card);
			Assert.Empty(ChosenCards());
			run.Do("key Escape", "wait 1");
			Assert.Null(GameObject.Find("popUp_CardInfo(Clone)"));
			run.Do("click skillInfo_Button", "wait 0.5");
			Assert.Equal(Text(50013), Label("popUp_Panel/popUp_Description(Clone)/description_Container/description_Label"));
			run.Do("key Escape", "wait 3");
			Assert.Equal(5, Scene());
			run.Do("key Escape", "wait 3");
			Assert.Equal(1, Scene());
		}
	}
}
