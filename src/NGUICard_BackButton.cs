/*
 * Back button for the card screen. Pressing it plays the button sound and switches to the lit
 * sprite, releasing it restores the unlit sprite, and a click hands control to CardManager's back
 * action.
 */
using UnityEngine;

public class NGUICard_BackButton : MonoBehaviour
{
	private UISprite		ngui_Sprite;
	
	//--------------------------------------------------------------------
	#region MonoBehaviour
	private void Awake()
	{
		ngui_Sprite		= transform.FindChild("back_Sprite").GetComponent<UISprite>();
	}
	#endregion
	//--------------------------------------------------------------------
	#region Button
	public void OnPress(bool b_isPressed)
	{
		if (b_isPressed)
		{
			AudioManager.Instance.V_PlayClip(Lib.Aud.i_button,Lib.Aud.f_button);
			ngui_Sprite.spriteName = "orangeBackOn_Button";
		}
		else
		{
			ngui_Sprite.spriteName = "orangeBackOff_Button";
		}
	}
	

	public void OnClick()
	{
		CardManager.Instance.V_BackButton();
	}
	#endregion
	//--------------------------------------------------------------------
}
