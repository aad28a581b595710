/*
 * Play button on the select screen that is enabled only when a card is chosen and the level is not
 * -1. Update switches between the disabled sprite with a dimmed label and the off sprite. Pressing
 * changes the look only while enabled, but a click always calls V_PlayButton.
 */
using UnityEngine;

public class NGUISelect_PlayButton : MonoBehaviour {
	UISprite		ngui_Sprite	= null;
	UILabel			ngui_Label	= null;
	Vector2 		v2_LabelOnPos		= new Vector2(0f, 1f);
	Vector2 		v2_LabelOffPos		= new Vector2(0f, 7f);

	void Awake(){
		
		ngui_Sprite		= transform.FindChild("play_Sprite").GetComponent<UISprite>();
		ngui_Label		= transform.FindChild("play_Label").GetComponent<UILabel>();
		
	}
	void Update(){
		if(SelectManager.cs_Card != null && PlayManager.i_level != -1){
			// Update only moves out of the disabled look, so a pressed sprite set by OnPress is
			// not overwritten each frame.
			if(ngui_Sprite.spriteName == "playDisable_Button"){
				ngui_Sprite.spriteName	=	"playOff_Button";
				ngui_Label.alpha		=	1;
			}
		}else{
			if(ngui_Sprite.spriteName != "playDisable_Button"){
				ngui_Sprite.spriteName	=	"playDisable_Button";
				ngui_Label.alpha		=	0.25f;
			}
		}
			
	}

	public void OnPress(bool b_isPressed){
		if(SelectManager.cs_Card != null && PlayManager.i_level != -1){
			if(b_isPressed){

				AudioManager.Instance.V_PlayClip(Lib.Aud.i_button, Lib.Aud.f_button);

				ngui_Sprite.spriteName	=	"playOn_Button";
				ngui_Label.transform.localPosition	= v2_LabelOnPos;
			}else{
				ngui_Sprite.spriteName	=	"playOff_Button";
				ngui_Label.transform.localPosition	= v2_LabelOffPos;
			}
		}
		
	}

	public void OnClick(){
		SelectManager.Instance.V_PlayButton();
	}
}
