/*
 * Sort button that finds the card panel by object name in Awake, swaps its sprite and label offset
 * with the press state, plays the button sound on press, and asks the panel to arrange its cards
 * on click.
 */
using UnityEngine;

public class NGUISelect_SortButton : MonoBehaviour {

	NGUISelect_CardPanel cs_CardPanel;
	UISprite		ngui_Sprite	= null;
	UILabel			ngui_Label	= null;
	Vector2 		v2_LabelOnPos		= new Vector2(0f, -2f);
	Vector2 		v2_LabelOffPos		= new Vector2(0f, 1f);


	void Awake(){
		
		
		cs_CardPanel		= GameObject.Find("card_Panel").GetComponent<NGUISelect_CardPanel>();
		ngui_Sprite		= GetComponentInChildren<UISprite>();
		ngui_Label		= GetComponentInChildren<UILabel>();
		
	}

	void OnPress(bool b_isPressed){
		if(b_isPressed){

			AudioManager.Instance.V_PlayClip(Lib.Aud.i_button, Lib.Aud.f_button);

			ngui_Sprite.spriteName		=	"sortOn_Button";
			ngui_Label.transform.localPosition	= 	v2_LabelOnPos;
		}else{
			ngui_Sprite.spriteName		=	"sortOff_Button";
			ngui_Label.transform.localPosition	= 	v2_LabelOffPos;
		}
	}

	void OnClick(){
		cs_CardPanel.V_ArrangeCards();
	}
}
