/*
 * Checks what the logo scene does on start, each time against a fresh GameRun save folder. The
 * first start saves cards, coins, quests and files on disk under s_saves. A later start drops a
 * card with another application ID and writes a deleted file again. Escape on the logo requests
 * quit.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Soomla.Store;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LogoTests
{
	const string s_saves = "/Unity/09ac64ea-bf34-8ae6-db36-ac6d5fab1cda/";

	[Fact]
	public void FirstStartSavesTenCardsHundredCoinsAndTheFirstQuests()
	{
		using (GameRun run = new GameRun())
		{
			run.ToTitle();
			Assert.Equal(10, DataManager.CS_SavedCardList.Count);
			Assert.All(DataManager.CS_SavedCardList, c => Assert.Equal(1, (int)c.i_cardInfoArray[1]));
			foreach (string s_file in new[] { "config", "services/ec71d4c2", "services/ec71d4c3" })
				Assert.True(File.Exists(run.Dir + s_saves + s_file), s_file);
			Assert.Equal(100, StoreInventory.GetItemBalance("currency_coin"));
			Assert.Equal(22, DataManager.CS_SavedQuestList.Count);
		}
	}

	[Fact]
	public void LaterStartDropsAForeignCardAndWritesTheBackup()
	{
		using (GameRun run = new GameRun())
		{
			run.ToTitle();
			// An application ID one past the game's own marks this card as foreign; the next start
			// removes it, so the count returns to 10.
			Snake_Card cs_Foreign = new Snake_Card { i_applicationID = DataManager.I_ApplicationID + 1 };
			DataManager.CS_SavedCardList.Add(cs_Foreign);
			DataManager.V_SaveCardList(string.Empty);
			File.Delete(run.Dir + s_saves + "services/ec71d4c3");
			ObscuredPrefs.SetBool("FirstPlay", false);

			run.Restart();
			run.ToTitle();
			Assert.Equal(10, DataManager.CS_SavedCardList.Count);
			Assert.True(File.Exists(run.Dir + s_saves + "services/ec71d4c3"));
			Assert.Equal(100, StoreInventory.GetItemBalance("currency_coin"));
			Assert.Equal(22, DataManager.CS_SavedQuestList.Count);
		}
	}

	[Fact]
	public void EscapeOnTheLogoQuits()
	{
		using (GameRun run = new GameRun())
		{
			run.Do("wait 1", "key Escape");
			Assert.True(Engine.QuitRequested);
		}
	}
}
