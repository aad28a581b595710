/*
 * Tests the card and achievement rules against the game's loaded data tables and save folder, each
 * inside a GameRun scope that is disposed at the end. The card tests build cards with
 * Util.Card.CS_NewCard and CS_CardMerge, then compare the info array, skill numbers and skill
 * values with rows of DataManager.XNL_CardNodeList and the skill table through
 * AssertValuesInRange. The validation test first goes to Title so the saved card list is loaded,
 * then calls V_CardListValidation and V_LoadCardList and checks the save files on disk. The
 * achievement and quest tests set counters through Util.Achievements and ObscuredPrefs, then read
 * back type status, quest state and quest list order.
 */
using CodeStage.AntiCheat.ObscuredTypes;

// Util.Card and Util.Achievements rules, on the game's own data tables and saves.
public class RulesTests
{
	/// <summary>
	/// Save folder under the run's directory; tests join it to run.Dir to delete or look for save
	/// files such as config.
	/// </summary>
	const string s_saves = "/Unity/09ac64ea-bf34-8ae6-db36-ac6d5fab1cda/";

	/// <summary>
	/// Reads the element with the given tag from one card row and parses its text as an int; a
	/// missing element leaves SelectSingleNode null and InnerText throws, and non-numeric text
	/// makes int.Parse throw.
	/// </summary>
	static int Row(int i_row, string s_tag) { return int.Parse(DataManager.XNL_CardNodeList.Item(i_row).SelectSingleNode(s_tag).InnerText); }

	// Each skill's real value (stored minus its offset) lies in its range at the card's level.
	static void AssertValuesInRange(Snake_Card cs_Card)
	{
		// The two skill slots, index 0 and 1 of i_skillNoArray.
		for (int i = 0; i < 2; i++)
		{
			// Skill number 0 marks an empty slot, whose stored value must be exactly 0 with no
			// offset.
			if (cs_Card.i_skillNoArray[i] == 0) { Assert.Equal(0f, (float)cs_Card.f_skillValueArray[i]); continue; }
			// Slot 1 of the info array is the card's level, so a level-2 card is checked against
			// the LEVEL2MIN and LEVEL2MAX columns of its skill's row.
			string s_level = "LEVEL" + cs_Card.i_cardInfoArray[1];
			float f_min = float.Parse(Util.Other.S_FindText(DataManager.XNL_SkillNodeList, "SKILLNO", cs_Card.i_skillNoArray[i], s_level + "MIN"));
			float f_max = float.Parse(Util.Other.S_FindText(DataManager.XNL_SkillNodeList, "SKILLNO", cs_Card.i_skillNoArray[i], s_level + "MAX"));
			// The slot's f_encryptionFloatArray entry is subtracted before the check, and 0.01 of
			// slack on each side covers float rounding: a range of 1.5 to 2.5 accepts 1.49 through
			// 2.51.
			Assert.InRange(cs_Card.f_skillValueArray[i] - cs_Card.f_encryptionFloatArray[i], f_min - 0.01f, f_max + 0.01f);
		}
	}

	/// <summary>
	/// For each card row, level argument 0 must give a level-1 card with one skill and 9 a level-4
	/// card with two, so out-of-range levels end up between 1 and 4.
	/// </summary>
	[Fact]
	public void NewCardTakesItsRowAndKeepsTheLevelBetweenOneAndFour()
	{
		using (new GameRun())
		{
			// Every row of the card table is tried at both extremes.
			for (int i_row = 0; i_row < DataManager.XNL_CardNodeList.Count; i_row++)
			{
				Snake_Card cs_Low = Util.Card.CS_NewCard(0, i_row), cs_High = Util.Card.CS_NewCard(9, i_row);
				foreach (Snake_Card c in new[] { cs_Low, cs_High })
				{
					Assert.Equal(DataManager.I_ApplicationID, (int)c.i_applicationID);
					// Info slots 0, 2 and 3 must hold the row's CARDNO, IMGNO and COLORNO, and
					// skill slot 0 its SKILLNO; info slot 1, the level, is checked after the loop.
					Assert.Equal(new[] { Row(i_row, "CARDNO"), Row(i_row, "IMGNO"), Row(i_row, "COLORNO"), Row(i_row, "SKILLNO") },
						new int[] { c.i_cardInfoArray[0], c.i_cardInfoArray[2], c.i_cardInfoArray[3], c.i_skillNoArray[0] });
					AssertValuesInRange(c);
				}
				Assert.Equal(1, (int)cs_Low.i_cardInfoArray[1]);
				Assert.Equal(0, (int)cs_Low.i_skillNoArray[1]);
				Assert.Equal(4, (int)cs_High.i_cardInfoArray[1]);
				// The level-4 card's second skill must come from 30001 to 30010 and must differ
				// from its first.
				Assert.InRange((int)cs_High.i_skillNoArray[1], 30001, 30010);
				Assert.NotEqual((int)cs_High.i_skillNoArray[0], (int)cs_High.i_skillNoArray[1]);
			}
			// The one-argument overload chooses the row itself, so the row is found by card
			// number; Single fails if no row, or more than one, has that CARDNO.
			Snake_Card cs_Random = Util.Card.CS_NewCard(3);
			int i_card = Enumerable.Range(0, DataManager.XNL_CardNodeList.Count).Single(i => Row(i, "CARDNO") == cs_Random.i_cardInfoArray[0]);
			Assert.Equal(Row(i_card, "SKILLNO"), (int)cs_Random.i_skillNoArray[0]);
			AssertValuesInRange(cs_Random);
		}
	}

	/// <summary>
	/// Two level-1 parents from rows 0 and 1 merge into one card.
	/// </summary>
	[Fact]
	public void MergeRaisesTheLevelTakesSkillsFromBothParentsAndRerollsInTheNewRange()
	{
		using (new GameRun())
		{
			Snake_Card cs_Father = Util.Card.CS_NewCard(1, 0), cs_Mother = Util.Card.CS_NewCard(1, 1);
			Snake_Card cs_Merged = Util.Card.CS_CardMerge(cs_Father, cs_Mother);
			// Level 2 is one above the parents' level 1; the other three values are fixed
			// expectations for this pair of rows.
			Assert.Equal(new[] { 20001, 2, 101, 2 }, cs_Merged.i_cardInfoArray.Select(i => (int)i));
			// The skill numbers are sorted because the test does not require either order of the
			// two inherited skills.
			Assert.Equal(new[] { 30001, 30002 }, cs_Merged.i_skillNoArray.Select(i => (int)i).OrderBy(i => i));
			AssertValuesInRange(cs_Merged);

			// Two level-4 parents still give level 4, so a merge never raises the level past 4.
			Snake_Card cs_Top = Util.Card.CS_CardMerge(Util.Card.CS_NewCard(4, 2), Util.Card.CS_NewCard(4, 3));
			Assert.Equal(4, (int)cs_Top.i_cardInfoArray[1]);
			AssertValuesInRange(cs_Top);

			// Parents sharing their only skill: both slots get it (and the re-roll loop ends).
			Snake_Card cs_Twin = Util.Card.CS_CardMerge(cs_Father, Util.Card.CS_NewCard(1, 0));
			// No sort is needed here since both slots hold the same number.
			Assert.Equal(new[] { 30001, 30001 }, cs_Twin.i_skillNoArray.Select(i => (int)i));
		}
	}

	/// <summary>
	/// V_CardListValidation must write config only when it removes a card.
	/// </summary>
	[Fact]
	public void ValidationRewritesBothSavesOnlyWhenItDropsACard()
	{
		using (GameRun run = new GameRun())
		{
			// Reaching Title loads the saved card list that the validation checks.
			run.ToTitle();
			File.Delete(run.Dir + s_saves + "config");
			// Nothing is invalid, so config must not be written again.
			Util.Card.V_CardListValidation("test");
			Assert.False(File.Exists(run.Dir + s_saves + "config"));

			// A card carrying another application ID is invalid and must be dropped, which leaves
			// the original 10.
			DataManager.CS_SavedCardList.Add(new Snake_Card { i_applicationID = DataManager.I_ApplicationID + 1 });
			File.Delete(run.Dir + s_saves + "services/ec71d4c2");
			Util.Card.V_CardListValidation("test");
			Assert.Equal(10, DataManager.CS_SavedCardList.Count);
			Assert.True(File.Exists(run.Dir + s_saves + "config"));
			// With config deleted again, the reload still yields 10 cards, so the other save was
			// also rewritten without the dropped card.
			File.Delete(run.Dir + s_saves + "config");
			DataManager.V_LoadCardList(string.Empty);
			Assert.Equal(10, DataManager.CS_SavedCardList.Count);
		}
	}

	[Fact]
	public void TypeStatusSumsTheLevelCountersFromAResetAndReadsBestScoresAsZeroAtMount()
	{
		using (new GameRun())
		{
			Util.Achievements.I_AddCnt("Lvl1CardCnt");
			// The reset clears the counter, so the next I_AddCnt, which returns the new count,
			// gives 1 instead of 2.
			Util.Achievements.V_ResetAllTracks();
			Assert.Equal(1, Util.Achievements.I_AddCnt("Lvl1CardCnt"));
			Util.Achievements.I_AddCnt("Lvl4CardCnt");
			Util.Achievements.I_AddCnt("Lvl2MergeCnt");
			// After the reset, one Lvl1CardCnt and one Lvl4CardCnt add up to 2 for type 9; type 10
			// sees the single Lvl2MergeCnt.
			Assert.Equal(2, Util.Achievements.I_TypeStatus(9, false));
			Assert.Equal(1, Util.Achievements.I_TypeStatus(10, false));

			// I_CompareMaxInt keeps the larger of the stored and given values: 2500 is stored
			// first, and 1200 later leaves it at 2500.
			Assert.Equal(2500, Util.Achievements.I_CompareMaxInt("ClassNormBestScore", 2500));
			Assert.Equal(2500, Util.Achievements.I_CompareMaxInt("ClassNormBestScore", 1200));
			Assert.Equal(2500, Util.Achievements.I_TypeStatus(4, false));
			// Passing true makes type 4 read 0 instead of the stored best of 2500; type 22, with
			// nothing recorded, reads 0 as well.
			Assert.Equal(0, Util.Achievements.I_TypeStatus(4, true));
			Assert.Equal(0, Util.Achievements.I_TypeStatus(22, false));
		}
	}

	[Fact]
	public void QuestMountsFromItsRowAndClearsOnceProgressReachesItsCondition()
	{
		using (new GameRun())
		{
			ObscuredPrefs.SetInt("ClassNormCnt", 7);
			Quest cs_Quest = Util.Achievements.CS_Quest(60010);
			// Slot 5 keeps the ClassNormCnt value 7 read when the quest is mounted, and slot 6 is
			// the state, 0 for not cleared; progress is counted from that 7 against the condition
			// 5 in slot 2.
			Assert.Equal(new[] { 60010, 1, 5, 50, 60011, 7, 0 }, cs_Quest.i_questInfoArray.Select(i => (int)i));

			ObscuredPrefs.SetInt("ClassNormCnt", 11);
			// 11 minus 7 is 4, below the condition 5, so the state stays 0.
			cs_Quest.V_CheckQuest();
			Assert.Equal(0, (int)cs_Quest.i_questInfoArray[6]);
			ObscuredPrefs.SetInt("ClassNormCnt", 12);
			// 12 minus 7 is 5, which meets the condition, so the state becomes 1.
			cs_Quest.V_CheckQuest();
			Assert.Equal(1, (int)cs_Quest.i_questInfoArray[6]);

			// State 2 must survive V_CheckQuest even when progress falls back below the condition.
			cs_Quest.i_questInfoArray[6] = 2;
			ObscuredPrefs.SetInt("ClassNormCnt", 7);
			cs_Quest.V_CheckQuest();
			Assert.Equal(2, (int)cs_Quest.i_questInfoArray[6]);
		}
	}

	[Fact]
	public void QuestListSortsClaimableFirstThenUnclearedThenClaimed()
	{
		using (GameRun run = new GameRun())
		{
			run.ToTitle();
			List<Quest> li = DataManager.CS_SavedQuestList;
			// The first quest of the loaded list is marked claimed (2) and the last claimable (1),
			// so sorting has to move both.
			Quest cs_Claimed = li[0], cs_Claimable = li[li.Count - 1];
			cs_Claimed.i_questInfoArray[6] = 2;
			cs_Claimable.i_questInfoArray[6] = 1;
			DataManager.V_SortQuestList();
			Assert.Same(cs_Claimable, li[0]);
			Assert.Same(cs_Claimed, li[li.Count - 1]);
			// The uncleared quests between them must stay in ascending quest-number order.
			List<int> li_Uncleared = li.Skip(1).Take(li.Count - 2).Select(q => (int)q.i_questInfoArray[0]).ToList();
			Assert.Equal(li_Uncleared.OrderBy(i => i), li_Uncleared);
		}
	}
}
