using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SceneManagement;
using static GameRun;

public class TutorialTests
{
	// Taps the touch area the open tutorial pop-up highlights, then waits.
	static void Tap(GameRun run, string s_wait)
	{
		Assert.DoesNotContain("device:", run.Do("click tutTouchArea_Button", s_wait));
	}


	[Fact]
	public void FirstStartRunsTheTutorialThroughEveryScreenToTitleAndARestartSkipsIt()
	{
		using (GameRun run = new GameRun())
		{
			run.ToTitle();
			Assert.Contains(Text(50018), run.Screen());
			run.Do("click no_Button", "wait 1");
			Tap(run, "wait 3");									// 0 start
			Assert.Equal(2, Scene());
			run.Do("key Escape", "wait 2");					// Escape does not leave the tutorial
			Tap(run, "wait 1");									// 1 equip
			Tap(run, "wait 1");									// 2 easy
			Tap(run, "wait 4");									// 3 play
			Assert.Equal(3, Scene());
			for (int i = 0; i < 4; i++) run.Do("click rightArrow_Button");
			run.Do("click exit_Button");
			// The tutorial round has no first wave: it ends when the enemies that come later hit the ship.
			for (int i = 0; i < 180 && GameObject.Find("popUp_GameOver(Clone)") == null; i++) run.Do("wait 1");
			run.Do("wait 1");
			Tap(run, "wait 4");									// 4 to Card
			Assert.Equal(4, Scene());
			Tap(run, "wait 2");									// 5 basic pack
			Tap(run, "wait 3");									// 6 yes
			run.Do("click cardPacks_Button", "wait 5");
			Tap(run, "wait 2");									// 7 ok
			Tap(run, "wait 4");									// 8 back
			Assert.Equal(1, Scene());
			Tap(run, "wait 4");									// 9 merge
			Assert.Equal(5, Scene());
			run.Do("click no_Button", "wait 2");
			for (int i = 0; i < 10; i++) Tap(run, "wait 1");	// 10 two cards and eight materials: 100 %
			Tap(run, "wait 2");									// 11 merge
			Tap(run, "wait 10");								// 12 yes
			Tap(run, "wait 3");									// 13 ok
			run.Do("click no_Button", "wait 2");
			Tap(run, "wait 4");									// 14 back
			Assert.Equal(1, Scene());
			Assert.Contains(Text(50017), run.Screen());
			Assert.False(TitleManager.b_firstPlay);
			Assert.Equal(2, DataManager.CS_SavedCardList.Count);	// 10 + 1 bought - 10 merged + 1 made
			Assert.Contains(DataManager.CS_SavedCardList, c => c.i_cardInfoArray[1] == 2);

			run.Restart();
			run.ToTitle();
			Assert.False(TitleManager.b_firstPlay);
			Assert.False(ObscuredPrefs.GetBool("FirstPlay", true));
			Assert.Null(GameObject.Find("popUp_Info(Clone)"));
			Assert.Null(GameObject.Find("popUp_Tutorial(Clone)"));
		}
	}
}
