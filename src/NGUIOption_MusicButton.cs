/*
 * Music on/off toggle: a click plays the click sound, flips OptionManager.B_Music and redraws the
 * switch. It then starts the arcadeFunk BGM or stops the BGM source. In V_SetSwitch, on puts the
 * knob at x = -30 and the label at x = 21 in orange with the On text. Off mirrors both positions
 * to 30 and -21 in grey with the Off text.
 */
using UnityEngine;

public class NGUIOption_MusicButton : MonoBehaviour 
{
	UISprite                ngui_boolSprite;
	NGUIOption_Label        cs_boolLabel;

	Vector2 				v2_LabelOffPos	= new Vector2(-21f,0f);
	Vector2 				v2_LabelOnPos 	= new Vector2(21f,0f);

	Vector2					v2_SpriteOffPos	= new Vector2(30f,0f);
	Vector2					v2_SpriteOnPos 	= new Vector2(-30f,0f);

	Color					c_OnColor 		= new Color(0.969f,0.71f,0.173f);
	Color 					c_OffColor 		= new Color(0.302f,0.302f,0.302f);

	void Awake()
	{
		ngui_boolSprite         = transform.FindChild("bool_Sprite").GetComponent<UISprite>();
		cs_boolLabel            = transform.FindChild("bool_Label").GetComponent<NGUIOption_Label>();
	}

	/// <summary>
	/// Start draws the switch from the stored flag, so the toggle opens in its saved state.
	/// </summary>
	void Start ()
    {
		V_SetSwitch ();
	}

	void OnClick()
	{
        AudioManager.Instance.V_PlayClip(Lib.Aud.i_button,Lib.Aud.f_button);

        OptionManager.B_Music = !OptionManager.B_Music;

        V_SetSwitch();

		if (OptionManager.B_Music) {
            AudioManager.Instance.V_PlayGameBGM(Lib.Aud.s_arcadeFunk);
        } else {
			AudioManager.Instance.as_BGM.Stop ();
		}
	}

	void V_SetSwitch()
	{
        if (OptionManager.B_Music)
        {
            ngui_boolSprite.transform.localPosition = v2_SpriteOnPos;
            ngui_boolSprite.spriteName              = "boolOn_Button";

            cs_boolLabel.transform.localPosition    = v2_LabelOnPos;
            cs_boolLabel.color                      = c_OnColor;
            cs_boolLabel.V_SetText((int)ECommonText.B_On);
        }
        else
        {
			ngui_boolSprite.transform.localPosition = v2_SpriteOffPos;
			ngui_boolSprite.spriteName              = "boolOff_Button";

			cs_boolLabel.transform.localPosition    = v2_LabelOffPos;
			cs_boolLabel.color                      = c_OffColor;
			cs_boolLabel.V_SetText((int)ECommonText.B_Off);
        }
	}
}
