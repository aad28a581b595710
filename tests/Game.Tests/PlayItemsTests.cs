/*
 * Starts a round with card 3_30007_0 through PlayTests.ToRound and checks objects in play:
 * picked-up items, an event at a pillar and the active skill's reload. FreeBombs and Projectiles
 * count live objects by type across the whole scene. Their counts therefore include every bomb or
 * projectile present, not only the ones the test created.
 */
using System.Globalization;
using UnityEngine;
using Object = UnityEngine.Object;

public class PlayItemsTests
{
	// Bombs flying on their own: active and not a tail joint.
	static int FreeBombs()
	{
		int i_count = 0;
		foreach (Snake_Bomb cs_Bomb in Object.FindObjectsOfType<Snake_Bomb>())
		{
			Snake_Body_Joint cs_Joint = cs_Bomb.GetComponent<Snake_Body_Joint>();
			if (cs_Joint == null || !cs_Joint.enabled) i_count++;
		}
		return i_count;
	}

	static int Projectiles() { return Object.FindObjectsOfType<Snake_Projectile>().Length; }

	[Fact]
	public void EachItemPickedUpChangesTheTailOrTheCoinsAsItsClassSays()
	{
		using (GameRun run = new GameRun())
		{
			Snake_Body_Head cs_Head = PlayTests.ToRound(run, "3_30007_0");
			run.Do("wait 0.3");
			PlayManager_Item cs_Items = PlayManager.Instance.cs_ItemManager;
			Vector3 v3_Pos = cs_Head.transform.position;
			// The tail length counts body parts and joints still waiting to grow, so growth is
			// seen whether or not it has appeared yet.
			int i_tail = cs_Head.cs_BodyList.Count + cs_Head.i_waitJointCnt;
			Assert.Equal(0, FreeBombs());
			// Placed where the ship is, as PlayManager_Item places them.
			Object.Instantiate(cs_Items.go_CoinArray[0], v3_Pos, Quaternion.identity);
			Object.Instantiate(cs_Items.go_CoinArray[1], v3_Pos, Quaternion.identity);
			foreach (GameObject go_Item in cs_Items.go_ItemArray) Object.Instantiate(go_Item, v3_Pos, Quaternion.identity);
			run.Do("wait 0.1");
			Assert.Empty(cs_Items.cs_ActiveItemList);
			Assert.Equal(12, (int)PlayManager.Instance.i_coins);
			Assert.InRange(cs_Head.cs_BodyList.Count + cs_Head.i_waitJointCnt - i_tail, 5, 6);	// the regular regrowth may add one
			// Ten free bombs come from the items alone, since none were free before, as checked
			// above.
			Assert.Equal(10, FreeBombs());
		}
	}

	[Fact]
	public void EventAtAPillarShowsIndicatorAndCountdownAndGivesItsEffectOnceFilled()
	{
		using (GameRun run = new GameRun())
		{
			Snake_Body_Head cs_Head = PlayTests.ToRound(run, "3_30007_0");
			// Sixty seconds of invincibility keep the ship alive while it travels to the event and
			// while the event's bombs fall.
			cs_Head.StartCoroutine(cs_Head.IE_Invincible(60f));
			GameObject go_Nuclear = System.Array.Find(PlayManager.Instance.cs_EventManager.go_EventArray, g => g.GetComponent<Event_General_Nuclear>() != null);
			Event_General cs_Event = Util.CreateObject.CS_Event(go_Nuclear, GameObject.Find("pillar0").GetComponent<Pillar_Control>());
			run.Do("wait 1.5");
			Assert.NotNull(GameObject.Find("game_Panel/indicator_Container(Clone)"));
			// The countdown starts near 30 and 1.5 s have passed, so the range 28 to 30 allows for
			// frame timing.
			Assert.InRange(int.Parse(cs_Event.transform.FindChild("countDown").GetComponent<TextMesh>().text), 28, 30);

			run.Do("touch 170 170", "move 120.5 219.5", "wait 1.6", "release");	// the fixed joystick, full throw up-left
			Assert.True(Vector2.Distance(cs_Head.transform.position, cs_Event.transform.position) < 3f);
			Event_PrimMove[] cs_Prims = cs_Event.GetComponentsInChildren<Event_PrimMove>();
			// Waits in steps of 0.1 s, at most 80 steps (8 s), until every prim reports itself
			// visible.
			for (int i = 0; i < 80 && !System.Array.TrueForAll(cs_Prims, p => p.b_isVisible); i++) run.Do("wait 0.1");
			run.Do("wait 1.2");
			Assert.True(FreeBombs() >= 60);	// the nuclear event's bombs, one a frame
		}
	}

	[Fact]
	public void ActiveSkillFiresThenRefusesUntilReloaded()
	{
		using (GameRun run = new GameRun())
		{
			Snake_Body_Head cs_Head = PlayTests.ToRound(run, "3_30007_0");
			cs_Head.StartCoroutine(cs_Head.IE_Invincible(30f));
			Skill cs_Skill = cs_Head.GetComponent<Skill_Active_Missile>();
			UISprite ngui_Icon = GameObject.Find("activeSkill0_Button/skillIcon_Sprite").GetComponent<UISprite>();
			run.Do("click activeSkill0_Button", "wait 0.1");
			Assert.Equal(3, Projectiles());
			float f_fill = ngui_Icon.fillAmount;
			Assert.True(f_fill < 0.1f);

			run.Do("click activeSkill0_Button", "wait 0.1");
			// The first three projectiles may already be gone, so a refused second click shows as
			// at most three.
			Assert.InRange(Projectiles(), 0, 3);
			Assert.True(ngui_Icon.fillAmount > f_fill);

			// The reload time is f_value less f_encryptionFloat; waiting that long plus 0.5 s must
			// leave the icon full.
			float f_reload = cs_Skill.f_value - cs_Skill.f_encryptionFloat;
			run.Do("wait " + (f_reload + 0.5f).ToString(CultureInfo.InvariantCulture));
			Assert.Equal(1f, ngui_Icon.fillAmount);
			run.Do("click activeSkill0_Button", "wait 0.1");
			Assert.True(ngui_Icon.fillAmount < 0.1f);
		}
	}
}
