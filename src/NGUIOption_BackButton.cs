/*
 * While held, the back button plays the click sound and shows its pressed sprite, then restores
 * the idle sprite on release; a completed click goes to OptionManager.V_BackButton.
 */
using UnityEngine;

public class NGUIOption_BackButton : MonoBehaviour 
{
    UISprite                ngui_Sprite;

	void Awake()
	{
        ngui_Sprite         = transform.FindChild("back_Sprite").GetComponent<UISprite>();
    }

    void OnPress(bool b_isPressed)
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

	void OnClick()
	{
        OptionManager.Instance.V_BackButton();	
	}
}
