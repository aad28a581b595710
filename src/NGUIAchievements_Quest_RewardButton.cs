/*
 * Gives the reward button one of three looks (sprite, label color, label text) and forwards clicks
 * to the parent quest row.
 */
using UnityEngine;

public class NGUIAchievements_Quest_RewardButton : MonoBehaviour {
	NGUIAchievements_Quest cs_NGUIQuest;
	UISprite ngui_RewardSprite;
	NGUILabel_Localization cs_RewardLabel;
	
	void Awake ()
	{
		// The button must be a direct child of the object that holds NGUIAchievements_Quest.
		cs_NGUIQuest = transform.parent.GetComponent<NGUIAchievements_Quest> ();
		ngui_RewardSprite = transform.FindChild ("getReward_Sprite").GetComponent<UISprite> ();
		cs_RewardLabel = transform.FindChild ("getReward_Label").GetComponent<NGUILabel_Localization> ();
	}
	
	public void V_SetButton (bool b_isActive, bool b_isEnabled)
	{
		// Active but not enabled keeps the off sprite and gray label, yet shows the same text
		// 40701 as the enabled state; only the inactive case switches to 40702.
		if (b_isActive && !b_isEnabled) {
			ngui_RewardSprite.spriteName = "rewardOff_Button";
			cs_RewardLabel.color = new Color (0.4f, 0.4f, 0.4f);
			cs_RewardLabel.V_SetTextNo (40701);
		} else if (b_isActive && b_isEnabled) {
			ngui_RewardSprite.spriteName = "rewardOn_Button";
			cs_RewardLabel.color = Color.black;
			cs_RewardLabel.V_SetTextNo (40701);
		} else {
			ngui_RewardSprite.spriteName = "rewardOff_Button";
			cs_RewardLabel.color = new Color (0.4f, 0.4f, 0.4f);
			cs_RewardLabel.V_SetTextNo (40702);
		}
		
	}

	void OnClick ()
	{
		cs_NGUIQuest.V_RewardButton ();
	}
}
