/*
 * Back button for the achievements screen: it swaps its sprite while held, plays the button sound
 * on press and hands the click to AchievementsManager.
 */
using UnityEngine;

public class NGUIAchievements_BackButton : MonoBehaviour {
	UISprite ngui_Sprite;

	void Awake ()
	{
		ngui_Sprite = transform.FindChild ("back_Sprite").GetComponent<UISprite> ();
	}

	void OnPress (bool b_isPressed)
	{
		if (b_isPressed) 
		{
			AudioManager.Instance.V_PlayClip(Lib.Aud.i_button, Lib.Aud.f_button);
			ngui_Sprite.spriteName = "orangeBackOn_Button";
		} 
		else 
		{
			ngui_Sprite.spriteName = "orangeBackOff_Button";
		}
	}

	void OnClick ()
	{
		AchievementsManager.Instance.V_BackButton ();
	}
}
