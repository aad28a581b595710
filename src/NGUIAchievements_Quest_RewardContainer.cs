/*
 * Shows a quest's coin reward: a yellow or gray coin sprite and label color depending on activity,
 * with the amount as text.
 */
using UnityEngine;

public class NGUIAchievements_Quest_RewardContainer : MonoBehaviour {
	UISprite ngui_RewardSprite;
	NGUILabel_Localization cs_RewardLabel;

	void Awake ()
	{
		ngui_RewardSprite = transform.FindChild ("reward_Sprite").GetComponent<UISprite> ();
		cs_RewardLabel = transform.FindChild ("reward_Label").GetComponent<NGUILabel_Localization> ();
	}
	
	public void V_SetReward (bool b_isActive, int i_coinAmount)
	{
		if (b_isActive) {
			ngui_RewardSprite.spriteName = "coinxYellow_Sprite";
			cs_RewardLabel.color = new Color (0.969f, 0.710f, 0.173f);
		} else {
			ngui_RewardSprite.spriteName = "coinxGray_Sprite";
			cs_RewardLabel.color = new Color (0.4f, 0.4f, 0.4f);
		}

		// Amounts below 1000 sit at x = -450, and larger ones shift 15 units further left. For
		// example, 999 stays at -450 and 1000 moves to -465.
		if (i_coinAmount < 1000) {
			transform.localPosition = new Vector2(-450f, 0f);
		} else {
			transform.localPosition = new Vector2(-465f, 0f);
		}

		cs_RewardLabel.V_SetText (i_coinAmount.ToString ());
	}
}
