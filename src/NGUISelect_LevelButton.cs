/*
 * Level-select button that shows its on sprite and lowered label every frame its level matches the
 * card panel's wanted level, and sends its level to SelectManager when clicked.
 */
using UnityEngine;

public class NGUISelect_LevelButton : MonoBehaviour {
	public	int			i_level;
	UISprite		ngui_Sprite	= null;
	UILabel			ngui_Label	= null;
	Vector2 		v2_LabelOnPos		= new Vector2(0f, -3f);
	Vector2 		v2_LabelOffPos		= new Vector2(0f, 2f);

	void Awake(){
		
		ngui_Sprite		= GetComponentInChildren<UISprite>();
		ngui_Label		= GetComponentInChildren<UILabel>();
		
	}
	void Update(){
		if(i_level == SelectManager.Instance.cs_CardPanel.i_wantedCardLevel){
			ngui_Sprite.spriteName		=	"cardLvlOn_Button";
			ngui_Label.transform.localPosition	= v2_LabelOnPos;
		}else{
			ngui_Sprite.spriteName		=	"cardLvlOff_Button";
			ngui_Label.transform.localPosition	= v2_LabelOffPos;
		}
		
	}

	void OnClick(){
		SelectManager.Instance.V_WantedCardLevelButton(i_level);
	}
}
