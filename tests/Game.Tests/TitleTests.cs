/*
 * Checks the Title screen: the scene each button loads, the free-coin reward and its saved
 * cooldown, Escape handling, and removal of the free button when no time server answers.
 * TimeSetting sets GAME_TIME_SERVER to a loopback port, with TimeServer running on it or with
 * nothing listening. Tests create it before the GameRun, so the variable is set when the game
 * starts and removed only after the run is disposed. Restart keeps the same save folder, which is
 * how persistence of the cooldown and the first-play flag is checked.
 */
using System.Net;
using System.Net.Sockets;
using CodeStage.AntiCheat.ObscuredTypes;
using Soomla.Store;
using UnityEngine;
using UnityEngine.SceneManagement;
using static GameRun;

public class TitleTests
{

	/// <summary>Points the game at a free port of this machine, with the time server on it or nothing.</summary>
	sealed class TimeSetting : IDisposable
	{
		/// <summary>
		/// Stays null when no server is started; Dispose checks for that.
		/// </summary>
		readonly IDisposable server;

		public TimeSetting(bool b_serve)
		{
			int i_port;
			// Binding to port 0 makes the system choose a free UDP port, and the socket is closed
			// before the server or the game uses that number.
			using (UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
				i_port = ((IPEndPoint)udp.Client.LocalEndPoint).Port;
			if (b_serve) server = TimeServer.Start(i_port);
			Environment.SetEnvironmentVariable("GAME_TIME_SERVER", "127.0.0.1:" + i_port);
		}

		public void Dispose()
		{
			// Setting null removes the variable from the process environment.
			Environment.SetEnvironmentVariable("GAME_TIME_SERVER", null);
			if (server != null) server.Dispose();
		}
	}

	/// <summary>
	/// Each row pairs a Title button with the build index of the scene it must load.
	/// </summary>
	[Theory]
	[InlineData("start_Button", 2)]
	[InlineData("card_Button", 4)]
	[InlineData("merge_Button", 5)]
	[InlineData("store_Button", 6)]
	[InlineData("option_Button", 7)]
	[InlineData("achievements_Button", 8)]
	public void TitleButtonLoadsItsScene(string s_button, int i_scene)
	{
		using (GameRun run = new GameRun())
		{
			run.ToPlainTitle();
			run.Do("click " + s_button, "wait 2");
			Assert.Equal(i_scene, SceneManager.GetActiveScene().buildIndex);
		}
	}

	[Fact]
	public void FreeCoinsGiveHundredCoinsWithTheRewardThenCountDown()
	{
		using (new TimeSetting(true))
		using (GameRun run = new GameRun())
		{
			run.ToPlainTitle();
			int i_coins = StoreInventory.GetItemBalance("currency_coin");
			run.Do("click free_Button", "wait 1");
			Assert.Equal(i_coins + 100, StoreInventory.GetItemBalance("currency_coin"));
			Assert.Equal(Text(50023), Label("popUp_Reward(Clone)/info_Container/info_Label"));
			Assert.Equal("100", Label("popUp_Reward(Clone)/info_Container/coin_Label"));
			// The cooldown is eight hours, so a second or so after the click the label reads
			// 07:59:5x.
			Assert.Matches("^07:59:5[0-9]$", Label("free_Button/free_Label"));

			// The cooldown is saved: after a restart the button still counts down and takes no click.
			run.Restart();
			run.ToTitle();
			// After the restart the remaining time can show either 07 or 08 hours.
			Assert.Matches("^0[78]:[0-9]{2}:[0-9]{2}$", Label("free_Button/free_Label"));
			// While counting down, the button takes no click and adds no coins.
			Assert.Contains("cannot click free_Button", run.Do("click free_Button"));
			Assert.Equal(i_coins + 100, StoreInventory.GetItemBalance("currency_coin"));
		}
	}

	[Fact]
	public void FreeCoinButtonWakesWhenTheCountdownEnds()
	{
		using (new TimeSetting(true))
		using (GameRun run = new GameRun())
		{
			run.ToTitle();
			// Marking the first play done before the restart lets Title open without the tutorial.
			ObscuredPrefs.SetBool("FirstPlay", false);
			run.Restart();
			// Ten seconds of the start pass before Title shows, so about two remain there.
			ObscuredPrefs.SetString("GiftDateTime", DataManager.DT_CurrentTime.AddSeconds(12).ToString());
			run.ToTitle();
			Assert.Matches("^00:00:0[0-2]$", Label("free_Button/free_Label"));
			Assert.Contains("cannot click free_Button", run.Do("click free_Button"));

			// Four more seconds take the countdown past zero, and the label switches to text
			// 40004.
			run.Do("wait 4");
			Assert.Equal(Text(40004), Label("free_Button/free_Label"));
			int i_coins = StoreInventory.GetItemBalance("currency_coin");
			run.Do("click free_Button", "wait 1");
			Assert.Equal(i_coins + 100, StoreInventory.GetItemBalance("currency_coin"));
		}
	}

	[Fact]
	public void FreeCoinButtonIsRemovedWithoutTheTimeServer()
	{
		using (new TimeSetting(false))
		using (GameRun run = new GameRun())
		{
			run.ToPlainTitle();
			// Only the free button is removed; the rest of Title still loads.
			Assert.Null(GameObject.Find("free_Button"));
			Assert.NotNull(GameObject.Find("start_Button"));
		}
	}

	[Fact]
	public void EscapeAsksBeforeQuittingAndYesQuits()
	{
		using (GameRun run = new GameRun())
		{
			run.ToPlainTitle();
			run.Do("key Escape", "wait 1");
			Assert.Equal(Text(50024), Label("popUp_Info(Clone)/info_Container/info_Label"));
			// The question alone does not quit; only yes sets Engine.QuitRequested.
			Assert.False(Engine.QuitRequested);
			run.Do("click yes_Button");
			Assert.True(Engine.QuitRequested);
		}
	}

	[Fact]
	public void EscapeClosesTheRewardThenTheExitQuestionOneAtATime()
	{
		using (new TimeSetting(true))
		using (GameRun run = new GameRun())
		{
			run.ToPlainTitle();
			// One Escape closes only the reward and does not also open the exit question.
			run.Do("click free_Button", "wait 1", "key Escape", "wait 1");
			Assert.Null(GameObject.Find("popUp_Reward(Clone)"));
			Assert.Null(GameObject.Find("popUp_Info(Clone)"));

			run.Do("key Escape", "wait 1");
			Assert.NotNull(GameObject.Find("popUp_Info(Clone)"));
			// A second Escape closes the question without quitting.
			run.Do("key Escape", "wait 1");
			Assert.Null(GameObject.Find("popUp_Info(Clone)"));
			Assert.False(Engine.QuitRequested);
			Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
		}
	}

	[Fact]
	public void EscapeIsIgnoredDuringTheFirstPlay()
	{
		using (GameRun run = new GameRun())
		{
			run.ToTitle();
			run.Do("key Escape", "wait 1");
			// During the first play Title shows the 50018 pop-up, and Escape must not add a second
			// info pop-up.
			Assert.Equal(Text(50018), Label("popUp_Info(Clone)/info_Container/info_Label"));
			Assert.Single(UnityEngine.Object.FindObjectsOfType<NGUIPopUp_Info>());
		}
	}
}
