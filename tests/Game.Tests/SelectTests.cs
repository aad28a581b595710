/*
 * Drives the card select screen, scene 2, through GameRun command strings and checks equipping,
 * the hard-level lock, the move to play, Escape handling, and the grid's level filter and sort.
 * PlainTitle gives each test a save that is past the first play and open on Title. Grid and
 * InfoPopUpText read what is shown back from scene objects by path, and results are also read
 * through SelectManager, PlayManager and ObscuredPrefs.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SceneManagement;
using static GameRun;

public class SelectTests
{
	/// <summary>
	/// Path prefix of the large card info panel, joined to the child names of its labels and
	/// sprites.
	/// </summary>
	const string s_info = "select_Panel/cardInfo_Container/";

	/// <summary>A fresh save folder, started past the first play (tutorial done) and on Title.</summary>
	internal static GameRun PlainTitle()
	{
		// The caller owns the returned run and must dispose it, as each test does with using.
		GameRun run = new GameRun();
		run.ToPlainTitle();
		return run;
	}

	internal static string InfoPopUpText() { return Label("popUp_Panel/popUp_Info(Clone)/info_Container/info_Label"); }

	// The card shown by each active card object of a grid, in grid order (left to right).
	internal static List<Snake_Card> Grid(string s_grid)
	{
		Transform t = GameObject.Find(s_grid).transform;
		List<Transform> l = new List<Transform>();
		for (int i = 0; i < t.childCount; i++)
			if (t.GetChild(i).gameObject.activeSelf) l.Add(t.GetChild(i));
		// Ordering by local x follows screen position, which the child order need not match.
		return l.OrderBy(c => c.localPosition.x).Select(c => c.GetComponent<NGUI_Card>().CS_Card).ToList();
	}

	[Fact]
	public void TappingACardEquipsItAndTheEquippedCardButtonUnequipsIt()
	{
		using (GameRun run = PlainTitle())
		{
			run.Do("click start_Button", "wait 3", "click normal_Button", "click 3_30005_0");
			// Single also fails if the starting save has more than one card whose first skill is
			// 30005.
			Snake_Card cs_Card = DataManager.CS_SavedCardList.Single(c => c.i_skillNoArray[0] == 30005);
			Assert.Same(cs_Card, SelectManager.cs_Card);
			Assert.Equal(Text(cs_Card.i_cardInfoArray[0]), Label(s_info + "name_Label"));
			Assert.Equal("bigCard01_Background", GameObject.Find(s_info + "background_Sprite").GetComponent<UISprite>().spriteName);
			// The skill label starts with the skill's text and a space; the text after the space
			// is not checked.
			Assert.StartsWith(Text(30005) + " ", Label(s_info + "skill1_Button/skill_Label"));

			// Tapping the info container unequips the card, and play with no card equipped stays
			// on scene 2.
			run.Do("click cardInfo_Container", "click play_Button", "wait 3");
			Assert.Null(SelectManager.cs_Card);
			Assert.Equal("", Label(s_info + "name_Label"));
			Assert.Equal(2, Scene());
		}
	}

	[Fact]
	public void HardStaysLockedUntilTheNormalBestScoreReaches3000()
	{
		using (GameRun run = PlainTitle())
		{
			// 2999 is one below the 3000 needed to unlock hard.
			ObscuredPrefs.SetInt("ClassNormBestScore", 2999);
			run.Do("click start_Button", "wait 3", "click hard_Button", "wait 0.5");
			Assert.Equal(Text(50002), InfoPopUpText());
			// While hard is locked, neither the GameLevel pref nor PlayManager.i_level is set; -1
			// is the default passed to GetInt.
			Assert.Equal(-1, ObscuredPrefs.GetInt("GameLevel", -1));
			Assert.Equal(-1, PlayManager.i_level);

			run.Do("click no_Button", "wait 0.5", "click back_Button", "wait 3");
			Assert.Equal(1, Scene());
			// Exactly 3000 unlocks hard, which sets level 2 in both places.
			ObscuredPrefs.SetInt("ClassNormBestScore", 3000);
			run.Do("click start_Button", "wait 3", "click hard_Button", "wait 0.5");
			Assert.Null(GameObject.Find("popUp_Info(Clone)"));
			Assert.Equal(2, ObscuredPrefs.GetInt("GameLevel", -1));
			Assert.Equal(2, PlayManager.i_level);
		}
	}

	[Fact]
	public void PlayWithACardAndALevelShowsATipThenLoadsPlayWithThatCard()
	{
		using (GameRun run = PlainTitle())
		{
			run.Do("click start_Button", "wait 3", "click 3_30002_0", "click easy_Button", "click play_Button", "wait 0.5");
			// Easy is stored as level 0.
			Assert.Equal(0, ObscuredPrefs.GetInt("GameLevel", -1));
			string s_tip = Label("sceneLoad_Panel/sceneLoad_Widget(Clone)/loading_Container/tip_Label");
			// The tip must be one of texts 50100 through 50125, the 26 values Enumerable.Range
			// gives.
			Assert.Contains(s_tip, Enumerable.Range(50100, 26).Select(i => Text(i)));

			// After loading, Play (scene 3) keeps the card that was chosen on the select screen.
			run.Do("wait 5");
			Assert.Equal(3, Scene());
			Assert.Equal(30002, (int)SelectManager.cs_Card.i_skillNoArray[0]);
		}
	}

	[Fact]
	public void EscapeClosesTheDescriptionThenTheInfoPopUpThenReturnsToTitle()
	{
		using (GameRun run = PlainTitle())
		{
			run.Do("click start_Button", "wait 3", "click 3_30005_0", "click skill1_Button", "wait 0.5");
			Assert.NotNull(GameObject.Find("popUp_Description(Clone)"));
			run.Do("key Escape", "wait 1");
			Assert.Null(GameObject.Find("popUp_Description(Clone)"));

			// Escape closes the info pop-up but keeps the scene and the equipped card.
			run.Do("click hard_Button", "wait 0.5", "key Escape", "wait 1");
			Assert.Null(GameObject.Find("popUp_Info(Clone)"));
			Assert.Equal(2, Scene());
			Assert.NotNull(SelectManager.cs_Card);

			// With nothing open, Escape goes back to Title.
			run.Do("key Escape", "wait 3");
			Assert.Equal(1, Scene());
		}
	}

	[Fact]
	public void LevelFilterShowsOneLevelAndSortPutsTheOtherLevelFirst()
	{
		using (GameRun run = PlainTitle())
		{
			// A level-2 card from row 0 is added to the ten starting cards before the screen
			// opens.
			Snake_Card cs_Level2 = Util.Card.CS_NewCard(2, 0);
			DataManager.CS_SavedCardList.Add(cs_Level2);
			run.Do("click start_Button", "wait 3");
			const string s_grid = "card_Panel/card_ScrollView/card_Grid";
			Assert.Same(cs_Level2, Grid(s_grid)[0]);

			run.Do("click level2_Button");
			// The level2 filter shows only the added card, and level1 then shows the ten others.
			Assert.Equal(new[] { cs_Level2 }, Grid(s_grid));
			run.Do("click level1_Button");
			Assert.Equal(10, Grid(s_grid).Count);
			Assert.DoesNotContain(cs_Level2, Grid(s_grid));

			// level0 shows all 11, and sort moves the level-2 card behind the level-1 cards.
			run.Do("click level0_Button", "click sort_Button");
			Assert.Equal(11, Grid(s_grid).Count);
			Assert.Same(cs_Level2, Grid(s_grid)[10]);
		}
	}
}
