/*
 * Drives the game through device commands and checks three things around claiming a quest's
 * reward: the saved quest list in DataManager, the coin balance in StoreInventory and the reward
 * popup. Each test opens a GameRun and runs click, key and wait commands, then asserts on the
 * game's static state. One test restarts on the same save folder to show that the claim was
 * stored. Coins and Find read that shared state directly, so each assertion sees whatever the last
 * Do left behind.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Soomla.Store;
using UnityEngine;
using static SelectTests;
using static GameRun;

public class AchievementsTests
{
	static int Coins() { return StoreInventory.GetItemBalance("currency_coin"); }

	/// <summary>
	/// SingleOrDefault returns null when no saved quest has this number in slot 0, and throws if
	/// two quests do, so a duplicate quest number fails the test.
	/// </summary>
	static Quest Find(int i_questNo) { return DataManager.CS_SavedQuestList.SingleOrDefault(q => q.i_questInfoArray[0] == i_questNo); }

	[Fact]
	public void ClearedQuestClaimedOnceGivesItsCoinsAndMountsTheNext()
	{
		using (GameRun run = PlainTitle())
		{
			run.Do("click card_Button", "wait 3", "click lvl1CardPack_Container", "wait 0.5", "click yes_Button", "wait 1",
				"click cardPacks_Button", "wait 5", "key Escape", "wait 1", "key Escape", "wait 3", "click achievements_Button", "wait 3");
			Assert.Equal(0, Coins());
			Quest cs_Quest = Find(60160);
			Assert.Same(cs_Quest, DataManager.CS_SavedQuestList[0]);
			Assert.Equal(1, (int)cs_Quest.i_questInfoArray[6]);

			run.Do("click getReward_Button", "wait 1");
			Assert.Equal(20, Coins());
			Assert.Equal(Text(50021), Label("popUp_Panel/popUp_Reward(Clone)/info_Container/info_Label"));
			Assert.Equal(2, (int)cs_Quest.i_questInfoArray[6]);
			Assert.NotNull(Find(60161));
			AchievementsManager.Instance.V_QuestButton(cs_Quest);
			Assert.Equal(20, Coins());
			// A plain start holds 22 quests, as UnclearedQuestGivesNothing asserts; the claim
			// mounts 60161, which makes 23.
			Assert.Equal(23, DataManager.CS_SavedQuestList.Count);

			run.Restart();
			run.ToTitle();
			Assert.Equal(2, (int)Find(60160).i_questInfoArray[6]);
			Assert.NotNull(Find(60161));
		}
	}

	[Fact]
	public void UnclearedQuestGivesNothing()
	{
		using (GameRun run = PlainTitle())
		{
			run.Do("click achievements_Button", "wait 3", "click getReward_Button", "wait 1");
			Assert.Equal(0, (int)DataManager.CS_SavedQuestList[0].i_questInfoArray[6]);
			Assert.Null(GameObject.Find("popUp_Reward(Clone)"));
			Assert.Equal(100, Coins());
			Assert.Equal(22, DataManager.CS_SavedQuestList.Count);
		}
	}

	[Fact]
	public void ClaimingAnAchievementQuestReportsItAndEscapeClosesTheRewardBeforeLeaving()
	{
		using (GameRun run = PlainTitle())
		{
			ObscuredPrefs.SetInt("Lvl4CardCnt", 1);
			string s_out = run.Do("click achievements_Button", "wait 3", "click getReward_Button", "wait 1");
			Assert.Equal(400, Coins());
			Assert.Contains("Social: achievement ACHIEVEMENT_ID_10 progress 100", s_out);
			Assert.True(Find(60080).b_isUploaded);

			run.Do("key Escape", "wait 1");
			Assert.Null(GameObject.Find("popUp_Reward(Clone)"));
			Assert.Equal(8, Scene());
			run.Do("key Escape", "wait 3");
			Assert.Equal(1, Scene());
		}
	}
}
