/*
 * Fills one achievement row from its assigned Quest. It builds a progress text, then picks one of
 * three looks from the quest's status and passes that look to the reward, info and button child
 * components. A click on the reward button comes back through V_RewardButton and goes to
 * AchievementsManager with this row's quest. cs_Quest must be set before V_ShowQuestInfo runs, and
 * the panel does this.
 */
using UnityEngine;

public class NGUIAchievements_Quest : MonoBehaviour {
	public Quest cs_Quest; // 배정될 퀘스트 

	// Scripts
	NGUIAchievements_Quest_RewardContainer cs_Reward;
	NGUIAchievements_Quest_InfoContainer cs_Info;
	NGUIAchievements_Quest_RewardButton cs_Button;

	UISprite ngui_BackgroundSprite;

	void Awake ()
	{
		cs_Reward = transform.FindChild ("reward_Container").GetComponent<NGUIAchievements_Quest_RewardContainer> ();
		cs_Info = transform.FindChild ("questInfo_Container").GetComponent<NGUIAchievements_Quest_InfoContainer> ();
		cs_Button = transform.FindChild ("getReward_Button").GetComponent<NGUIAchievements_Quest_RewardButton> ();
		ngui_BackgroundSprite = transform.FindChild ("quest_Background").GetComponent<UISprite> ();
	}

	public void V_ShowQuestInfo ()
	{
		string s_ValueText = string.Empty;
		
		// Quest types 3, 4, 5 and 22 (index 1 of the info array) get no progress text; every other
		// type shows "(current/target)".
		if (cs_Quest.i_questInfoArray [1] != 3 && cs_Quest.i_questInfoArray [1] != 4 &&
		    cs_Quest.i_questInfoArray [1] != 5 && cs_Quest.i_questInfoArray [1] != 22) {
			int i_maxValue = cs_Quest.i_questInfoArray [2];
			// Progress is the absolute gap between the stored value at index 5 and the current
			// status, clamped to 0..target. For example, stored 10, status 25 and target 20 give
			// "(15/20)", while status 40 clamps to "(20/20)".
			int i_minValue = Mathf.Abs (cs_Quest.i_questInfoArray [5] - Util.Achievements.I_TypeStatus (cs_Quest.i_questInfoArray [1], false));
			i_minValue = Mathf.Clamp (i_minValue, 0, i_maxValue);
			s_ValueText = "(" + i_minValue.ToString () + "/" + cs_Quest.i_questInfoArray [2].ToString () + ")";
		}
		
		if (cs_Quest.i_questInfoArray [(int)Quest.Info.Status] == 0) { // F -> 완료되지 않은 퀘스트
			// Index 3 is passed as the coin amount shown on the reward.
			cs_Reward.V_SetReward (true, cs_Quest.i_questInfoArray [3]);
			cs_Info.V_SetInfo (true, cs_Quest.i_questInfoArray [(int)Quest.Info.QuestNo], s_ValueText);
			// The button is shown but in its off look; status 1 passes true for the second flag so
			// it lights up.
			cs_Button.V_SetButton (true, false);
			ngui_BackgroundSprite.spriteName = "achieveOn_Background";
		} else if (cs_Quest.i_questInfoArray [(int)Quest.Info.Status] == 1) { // F -> 완료 했는데 코인 수령 하지 않은 퀘스트
			cs_Reward.V_SetReward (true, cs_Quest.i_questInfoArray [3]);
			cs_Info.V_SetInfo (true, cs_Quest.i_questInfoArray [(int)Quest.Info.QuestNo], s_ValueText);
			cs_Button.V_SetButton (true, true);
			ngui_BackgroundSprite.spriteName = "achieveOn_Background";
		} else { // T -> 완료한 퀘스트
			cs_Reward.V_SetReward (false, cs_Quest.i_questInfoArray [3]);
			cs_Info.V_SetInfo (false, cs_Quest.i_questInfoArray [(int)Quest.Info.QuestNo], string.Empty);
			cs_Button.V_SetButton (false, false);
			ngui_BackgroundSprite.spriteName = "achieveOff_Background";
		}
	}

	public void V_RewardButton()
	{
		AchievementsManager.Instance.V_QuestButton (cs_Quest);
	}
}
