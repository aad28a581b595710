/*
 * Gives each game-over button its pressed look and passes clicks to the NGUIPlay_GameOver on the
 * parent with this button's index. Indices below 3 use menu sprites, 3 the ads sprite and 4 the
 * share sprite. Pressing plays the button sound and lowers the label, releasing restores it, and
 * the share button leaves its label in place.
 */
using UnityEngine;

public class NGUIPlay_GameOver_Button : MonoBehaviour {
	public int		i_buttonIndex;

	UISprite		ngui_Sprite	= null;
	UILabel			ngui_Label	= null;
	/// <summary>
	/// The label sits 5 units higher when released than when pressed.
	/// </summary>
	Vector2 		v2_LabelOffPos		= new Vector2(0f, 5f);
	Vector2 		v2_LabelOnPos		= new Vector2(0f, 0f);

	void Awake(){
		
		ngui_Sprite		= GetComponentInChildren<UISprite>();
		ngui_Label		= GetComponentInChildren<UILabel>();
		
	}

	public void OnPress(bool b_isPressed){
		//	MENU
		if(i_buttonIndex < 3){
			if(b_isPressed){
				AudioManager.Instance.V_PlayClip(Lib.Aud.i_button, Lib.Aud.f_button);
				ngui_Sprite.spriteName		=	"menuOn_Button";
				ngui_Label.transform.localPosition	= v2_LabelOnPos;
			}else{
				ngui_Sprite.spriteName		=	"menuOff_Button";
				ngui_Label.transform.localPosition	= v2_LabelOffPos;
			}
			//	ADS
		}else if(i_buttonIndex == 3){
			if(b_isPressed){

				AudioManager.Instance.V_PlayClip(Lib.Aud.i_button, Lib.Aud.f_button);

				ngui_Sprite.spriteName	=	"adsOn_Button";
				ngui_Label.transform.localPosition	= v2_LabelOnPos;
			}else{
				ngui_Sprite.spriteName	=	"adsOff_Button";
				ngui_Label.transform.localPosition	= v2_LabelOffPos;
			}
		//	SHARE
		}else if(i_buttonIndex == 4){
			if(b_isPressed){
				AudioManager.Instance.V_PlayClip(Lib.Aud.i_button, Lib.Aud.f_button);

				ngui_Sprite.spriteName	=	"shareOn_Button";
			}else{
				ngui_Sprite.spriteName	=	"shareOff_Button";
			}

		}

		
	}

	public void OnClick(){
		transform.parent.GetComponent<NGUIPlay_GameOver>().V_Button(i_buttonIndex);
	}
}
