using CodeStage.AntiCheat.ObscuredTypes;
using Soomla.Store;
using UnityEngine;
using UnityEngine.SceneManagement;
using static GameRun;
using Object = UnityEngine.Object;

public class PlayTests
{
	// A plain (not first) start, Title, Select: the card equipped, the level chosen, Play loaded and the round begun.
	internal static Snake_Body_Head ToRound(GameRun run, string s_card, string s_level = "easy_Button")
	{
		run.ToPlainTitle();
		run.Do("click start_Button", "wait 3");
		run.Do("click " + s_card, "wait 1", "click " + s_level, "click play_Button", "wait 2.5");
		Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
		return PlayManager.Instance.cs_Player;
	}

	// An enemy placed on the ship, as the spawner places one, rams it once its fade-in ends.
	static void Ram(Snake_Body_Head cs_Head)
	{
		Object.Instantiate(PlayManager.Instance.cs_EnemyManager.go_EnemyArray[0], cs_Head.transform.position, Quaternion.identity);
	}

	static float Alpha(string s_path) { return GameObject.Find(s_path).GetComponent<UIWidget>().alpha; }

	[Fact]
	public void RoundFromSelectEndsInGameOverThatSavesScoreBestScoreAndCoins()
	{
		using (GameRun run = new GameRun())
		{
			Snake_Body_Head cs_Head = ToRound(run, "3_30002_0");
			Assert.Equal(Util.Player.C_PlayerColor(SelectManager.cs_Card.i_cardInfoArray[3]), cs_Head.sr_Renderer.color);
			Assert.NotNull(cs_Head.GetComponent<Skill_Passive_ExtraJoint>());
			Object.Instantiate(PlayManager.Instance.cs_ItemManager.go_CoinArray[0], cs_Head.transform.position, Quaternion.identity);
			Ram(cs_Head);
			run.Do("wait 2");
			Assert.True(cs_Head == null);
			Assert.Equal(0f, (float)cs_Head.f_health);
			Assert.Null(GameObject.Find("popUp_GameOver(Clone)"));

			run.Do("wait 4");
			int i_score = PlayManager.Instance.i_score;
			Assert.True(i_score > 0);
			Assert.Equal(i_score.ToString(), Label("popUp_GameOver(Clone)/score_Container/score_Label"));
			Assert.Equal("+3", Label("popUp_GameOver(Clone)/coin_Background/coin_AddCnt"));
			Assert.Equal(1f, Alpha("popUp_GameOver(Clone)/coin_Background/coin_AddCnt"));
			Assert.Equal(1f, Alpha("popUp_GameOver(Clone)/score_Container/bestMark_Sprite"));
			Assert.Equal(103, StoreInventory.GetItemBalance("currency_coin"));
			Assert.Equal(1, ObscuredPrefs.GetInt("ClassEasyCnt"));

			run.Restart();
			run.ToTitle();
			Assert.Equal(103, StoreInventory.GetItemBalance("currency_coin"));
			Assert.Equal(i_score, ObscuredPrefs.GetInt("ClassEasyBestScore"));
		}
	}

	[Fact]
	public void PauseHoldsTheRoundEscapeAsksBeforeTitleAndResumeGoesOn()
	{
		using (GameRun run = new GameRun())
		{
			ToRound(run, "3_30002_0");
			run.Do("click pause_Button", "wait 0.5");
			float f_timer = PlayManager.Instance.f_timer;
			int i_score = PlayManager.Instance.i_score;
			run.Do("wait 2");
			Assert.Equal(f_timer, (float)PlayManager.Instance.f_timer);
			Assert.Equal(i_score, (int)PlayManager.Instance.i_score);

			run.Do("key Escape", "wait 0.5");
			Assert.Equal(Text(50020), Label("popUp_Info(Clone)/info_Container/info_Label"));
			run.Do("key Escape", "wait 0.5", "click resume_Button", "wait 1");
			Assert.Null(GameObject.Find("popUp_Info(Clone)"));
			Assert.Null(GameObject.Find("popUp_Pause(Clone)"));
			Assert.True(PlayManager.Instance.f_timer > f_timer + 0.5f);

			// The app loses the focus: the round pauses.
			run.Do("focus 0", "wait 0.5");
			Assert.NotNull(GameObject.Find("popUp_Pause(Clone)"));
		}
	}

	[Fact]
	public void AGameOverBelowTheBestShowsNoMarkAndWatchingTheAdGivesFiftyCoins()
	{
		using (GameRun run = new GameRun())
		{
			Snake_Body_Head cs_Head = ToRound(run, "3_30002_0");
			ObscuredPrefs.SetInt("ClassEasyBestScore", 1000);
			Ram(cs_Head);
			run.Do("wait 5");
			Assert.Equal(0f, Alpha("popUp_GameOver(Clone)/score_Container/bestMark_Sprite"));
			run.Do("click advertisement_Button", "wait 0.5");
			Assert.Equal(Text(50007), Label("popUp_Info(Clone)/info_Container/info_Label"));
			run.Do("click yes_Button", "wait 0.5");
			Assert.Equal(Text(50023), Label("popUp_Reward(Clone)/info_Container/info_Label"));
			run.Do("click rewardOk_Button", "wait 3");
			Assert.Equal(150, StoreInventory.GetItemBalance("currency_coin"));
			Assert.Equal("150", Label("popUp_GameOver(Clone)/coin_Background/coin_Label"));
			Assert.Null(GameObject.Find("advertisement_Button"));
		}
	}

	// Physics: a tail bomb touching an enemy blows up at once, and its blast finishes the enemy for its score.
	[Fact]
	public void BombTouchingAnEnemyBlowsUpAndItsBlastDestroysTheEnemyForScore()
	{
		using (GameRun run = new GameRun())
		{
			Snake_Body_Head cs_Head = ToRound(run, "3_30002_0");
			cs_Head.StartCoroutine(cs_Head.IE_Invincible(30f));	// enemies' health deaths count only while the ship lives
			GameObject go_Enemy = Object.Instantiate(PlayManager.Instance.cs_EnemyManager.go_EnemyArray[2], new Vector2(8f, -6f), Quaternion.identity);
			Enemy_Control cs_Enemy = go_Enemy.GetComponent<Enemy_Control>();
			Assert.True(cs_Enemy.f_health > 10f);	// more than one bomb's damage
			run.Do("wait 1.2");
			int i_score = PlayManager.Instance.i_score;
			Vector2 v2_Pos = go_Enemy.transform.position;
			Util.CreateObject.CS_Bomb(v2_Pos, 0f, 0f, 2.5f);	// still: only a touch sets it off this soon
			run.Do("wait 0.1");
			Assert.Contains(Object.FindObjectsOfType<Snake_Blast>(), b => Vector2.Distance(b.transform.position, v2_Pos) < 0.5f);
			Assert.True(go_Enemy != null);
			run.Do("wait 2");
			Assert.True(go_Enemy == null);
			Assert.True(PlayManager.Instance.i_score >= i_score + cs_Enemy.i_score);
		}
	}

	// A blast hurts an enemy inside it by 15 a second, though frames (60 a second) outrun physics steps (50).
	[Fact]
	public void AnEnemyInsideABlastLosesFifteenHealthASecond()
	{
		using (GameRun run = new GameRun())
		{
			Snake_Body_Head cs_Head = ToRound(run, "3_30002_0");
			cs_Head.StartCoroutine(cs_Head.IE_Invincible(30f));
			GameObject go_Enemy = Object.Instantiate(PlayManager.Instance.cs_EnemyManager.go_EnemyArray[2], new Vector2(8f, -6f), Quaternion.identity);
			Enemy_Control cs_Enemy = go_Enemy.GetComponent<Enemy_Control>();
			cs_Enemy.f_health = 100f;
			run.Do("wait 1.2");
			Util.CreateObject.CS_Blast(go_Enemy.transform.position, 20f);
			run.Do("wait 1");
			Assert.InRange(cs_Enemy.f_health, 84f, 86f);
		}
	}

	// The ship dies in the middle of each aimed volley (missiles 1 s apart, bullets 0.1 s apart, the circular burst): each
	// volley stops, and none reads the destroyed ship.
	[Fact]
	public void VolleysAimedAtTheShipStopWithoutErrorWhenItDiesMidway()
	{
		using (GameRun run = new GameRun())
		{
			Snake_Body_Head cs_Head = ToRound(run, "3_30002_0");
			cs_Head.StartCoroutine(cs_Head.IE_Invincible(30f));
			Enemy_Action cs_Action = new GameObject("shooter").AddComponent<Enemy_Action>();
			cs_Action.transform.position = cs_Head.transform.position + new Vector3(4f, 0f, 0f);
			cs_Action.StartCoroutine(cs_Action.IE_ShootMissile(5f, 3f));
			cs_Action.StartCoroutine(cs_Action.IE_ShootBulletTwd(50f, 10f, 10f));
			cs_Action.StartCoroutine(cs_Action.IE_ShootBulletsCircular(15f, 10f, 7.5f));
			run.Do("wait 3.5");
			Assert.NotEmpty(Object.FindObjectsOfType<Enemy_Projectile>());
			cs_Head.V_Destroy();
			Assert.DoesNotContain("Exception", run.Do("wait 3"));
		}
	}
}
