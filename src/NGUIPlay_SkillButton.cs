/*
 * Skill slots on the play screen, two active and two passive. Each IE_ coroutine takes the first
 * empty slot and shows the skill's icon there. While the slot holds the skill, it keeps the icon's
 * fill in step with the skill's reload fraction every frame, then hides the icon and ends. Active
 * skill buttons sit on the right side under joystick options 0 and 2 and on the left otherwise,
 * and they receive the click event to invoke.
 */
using UnityEngine;
using System.Collections;

public class NGUIPlay_SkillButton : MonoBehaviour
{
	private UISprite 	ngui_PassiveBackgroudSprite;
	private Skill[]		cs_ActiveSkillArray		= new Skill[2];
	private Skill[]		cs_PassiveSkillArray	= new Skill[2];

	//--------------------------------------------------------------------
	#region MonoBehaviour
	private void Awake()
	{
		ngui_PassiveBackgroudSprite = transform.FindChild("passiveSkill_Background").GetComponent<UISprite>();
	}

	private void Start()
	{
		ngui_PassiveBackgroudSprite.alpha = 0.0f;

		Vector2 v2_BackgroundPos	= transform.parent.InverseTransformPoint(NGUITools.FindCameraForLayer(5).ViewportToWorldPoint(Vector2.one));
		v2_BackgroundPos.x = 400.0f;
		v2_BackgroundPos.y -= 80.0f;
		ngui_PassiveBackgroudSprite.transform.localPosition = new Vector3(v2_BackgroundPos.x,v2_BackgroundPos.y,0.0f);
	}
	#endregion
	//--------------------------------------------------------------------
	#region Coroutine
	public IEnumerator IE_ActiveSkill(Skill cs_ActiveSkill,EventDelegate ed_Event)
	{
		// When both slots are taken, no empty slot is found and the coroutine ends without showing
		// anything.
		for(int i = 0; i < cs_ActiveSkillArray.Length; i++)
		{
			if (cs_ActiveSkillArray[i] == null)
			{
				cs_ActiveSkillArray[i] = cs_ActiveSkill;
				GameObject go_ActiveSkill = transform.FindChild("activeSkill" + i + "_Button").gameObject;
				if (OptionManager.I_Joystick == 0 || OptionManager.I_Joystick == 2)
				{
					Vector2 v2_Point	= transform.parent.InverseTransformPoint(NGUITools.FindCameraForLayer(5).ViewportToWorldPoint(new Vector2(1.0f,0.0f)));
					v2_Point.x = 500.0f;
					// Slots stack upward from 130 units above the bottom edge, 150 apart, so slot
					// 0 sits at 130 and slot 1 at 280.
					v2_Point.y += 130.0f + (i * 150.0f);

					go_ActiveSkill.transform.localPosition = new Vector3(v2_Point.x,v2_Point.y,0.0f);
				}
				else
				{
					Vector2 v2_Point	= transform.parent.InverseTransformPoint(NGUITools.FindCameraForLayer(5).ViewportToWorldPoint(Vector2.zero));
					v2_Point.x = -500.0f;
					v2_Point.y += 130.0f + (i * 150.0f);

					go_ActiveSkill.transform.localPosition = new Vector3(v2_Point.x,v2_Point.y,0.0f);
				}
				go_ActiveSkill.GetComponent<BoxCollider>().enabled = true;
				go_ActiveSkill.GetComponent<NGUIPlay_ActiveSkillButton>().ed_Event = ed_Event;

				UISprite ngui_Sprite		= transform.FindChild("activeSkill" + i + "_Button/skillIcon_Sprite").GetComponent<UISprite>();
				ngui_Sprite.spriteName		= cs_ActiveSkill.s_spriteName;
				ngui_Sprite.alpha			= 1.0f;

				// The icon's fill follows the reload fraction frame by frame while the slot stays
				// occupied.
				while(cs_ActiveSkillArray[i] != null)
				{
					ngui_Sprite.fillAmount = (float)cs_ActiveSkillArray[i].f_reloadPer;
					yield return 0;
				}
	
				ngui_Sprite.alpha			= 0.0f;
				yield break;
			}
		}
	}

	public IEnumerator IE_PassiveSkill(Skill cs_PassiveSkill)
	{
		for(int i = 0; i < cs_PassiveSkillArray.Length; i++)
		{
			if (cs_PassiveSkillArray[i] == null)
			{
				cs_PassiveSkillArray[i] = cs_PassiveSkill;

				UISprite ngui_Sprite		= transform.FindChild("passiveSkill_Background/passiveSkill" + i + "_Sprite").GetComponent<UISprite>();
				ngui_Sprite.spriteName		= cs_PassiveSkill.s_spriteName;
				ngui_Sprite.alpha			= 1.0f;
				// The passive background is shown whenever a passive slot is filled.
				ngui_PassiveBackgroudSprite.alpha	= 1.0f;

				while(cs_PassiveSkillArray[i] != null)
				{
					ngui_Sprite.fillAmount = (float)cs_PassiveSkillArray[i].f_reloadPer;
					yield return 0;
				}
	
				ngui_Sprite.alpha				= 0.0f;
				ngui_PassiveBackgroudSprite.alpha	= 0.0f;
				yield break;
			}
		}
	}
	#endregion
	//--------------------------------------------------------------------
}
