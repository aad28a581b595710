/*
 * Drives the options scene, build index 7, reached through GameRun.ToPlainTitle, and checks that
 * switches, arrows and buttons change what the game shows, plays and saves. EffectPlaying counts
 * any playing AudioSource other than the background music as an effect sound. The first test
 * restarts on the same save folder to show that the settings were kept.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SceneManagement;
using static GameRun;

public class OptionTests
{
	static void ToOption(GameRun run)
	{
		run.ToPlainTitle();
		run.Do("click option_Button", "wait 2");
		Assert.Equal(7, SceneManager.GetActiveScene().buildIndex);
	}

	static bool EffectPlaying()
	{
		return UnityEngine.Object.FindObjectsOfType<AudioSource>().Any(s => s.isPlaying && s != AudioManager.Instance.as_BGM);
	}

	[Fact]
	public void SettingsAreSavedAndUsedAfterARestart()
	{
		using (GameRun run = new GameRun())
		{
			ToOption(run);
			// Each click turns music and effects off, or moves the joystick and language settings
			// one step right, and back_Button saves them; the checks after Restart show the
			// language one step right of English as Japanese.
			run.Do("click music_Button", "click sfx_Button", "click joystickRight_Button", "click languageRight_Button", "click back_Button", "wait 2");
			Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
			Assert.Equal(Text(40001, "Japanese"), Label("start_Button/start_Label"));

			run.Restart();
			run.ToTitle();
			Assert.False(AudioManager.Instance.as_BGM.isPlaying);
			Assert.Equal(Text(40001, "Japanese"), Label("start_Button/start_Label"));
			// JoystickMove is the value that the single right click on the joystick arrow chose.
			Assert.Equal((int)CJoystickType.JoystickMove, OptionManager.I_Joystick);
			run.Do("wait 2", "click option_Button");
			Assert.False(EffectPlaying());
			run.Do("wait 2");
			Assert.Equal(Text(40602, "Japanese"), Label("music_Button/bool_Label"));
			Assert.Equal(Text(40602, "Japanese"), Label("sfx_Button/bool_Label"));
			Assert.Equal(Text(40604, "Japanese"), Label("joystick_Container/joystick_Background/set_Label"));
		}
	}

	[Fact]
	public void MusicSwitchStopsAndRestartsTheBackgroundMusic()
	{
		using (GameRun run = new GameRun())
		{
			ToOption(run);
			Assert.True(AudioManager.Instance.as_BGM.isPlaying);
			run.Do("click music_Button");
			Assert.False(AudioManager.Instance.as_BGM.isPlaying);
			run.Do("click music_Button", "wait 1");
			Assert.True(AudioManager.Instance.as_BGM.isPlaying);
		}
	}

	[Fact]
	public void EffectsSwitchSilencesTheButtons()
	{
		using (GameRun run = new GameRun())
		{
			ToOption(run);
			// The joystick arrow plays an effect sound while effects are on; after sfx_Button
			// turns them off, the same click plays none.
			run.Do("wait 2", "click joystickRight_Button");
			Assert.True(EffectPlaying());
			run.Do("click sfx_Button", "wait 2", "click joystickRight_Button");
			Assert.False(EffectPlaying());
		}
	}

	[Fact]
	public void ArrowsWrapAroundAndEscapeKeepsTheLanguage()
	{
		using (GameRun run = new GameRun())
		{
			ToOption(run);
			run.Do("click joystickLeft_Button");
			Assert.Equal(Text(40605), Label("joystick_Container/joystick_Background/set_Label"));
			// English, Korean, then round to the last language.
			run.Do("click languageLeft_Button", "click languageLeft_Button");
			// The two left clicks wrap past the first language to the last one, whose name is
			// shown in its own language.
			Assert.Equal(Text(40606, "Vietnamese"), Label("language_Container/language_Background/set_Label"));

			// Escape leaves just as back_Button does, and the title shows the chosen language.
			run.Do("key Escape", "wait 2");
			Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
			Assert.Equal(Text(40001, "Vietnamese"), Label("start_Button/start_Label"));
		}
	}

	[Fact]
	public void ContactFacebookAchievementsAndVersionAreShown()
	{
		using (GameRun run = new GameRun())
		{
			ToOption(run);
			string s_out = run.Do("click contact_Button", "click facebook_Button", "click gameCenter_Button");
			Assert.Contains("OpenURL: mailto:", s_out);
			Assert.Contains("OpenURL: https://www.facebook.com/", s_out);
			Assert.Contains("PlayGames achievements:", s_out);
			Assert.StartsWith("v ", Label("version_Label"));
		}
	}

	[Fact]
	public void ReviewOpensTheStoreAndStopsTheRatingPrompt()
	{
		using (GameRun run = new GameRun())
		{
			ToOption(run);
			Assert.Contains("OpenURL: market://", run.Do("click review_Button"));
			Assert.Equal(-1, ObscuredPrefs.GetInt("LastRateUs"));
		}
	}
}
