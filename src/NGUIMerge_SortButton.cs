/*
 * While pressed, the sort button plays the click sound, shows the On sprite and lowers its label
 * to y = -2; on release it restores the Off sprite and y = 1. A completed click asks the
 * card_Panel object's NGUIMerge_CardPanel to rearrange its cards.
 */
using UnityEngine;

public class NGUIMerge_SortButton : MonoBehaviour 
{
	NGUIMerge_CardPanel 	cs_CardPanel;
	UISprite 				ngui_Sprite;
	UILabel 				ngui_Label;

	Vector2 				v2_LabelOnPos 	= new Vector2 (0f, -2f);
	Vector2 				v2_LabelOffPos 	= new Vector2 (0f, 1f);

	void Awake()
	{
		cs_CardPanel 						= GameObject.Find ("card_Panel").GetComponent <NGUIMerge_CardPanel>();
		ngui_Sprite 						= GetComponentInChildren <UISprite> ();
		ngui_Label 							= GetComponentInChildren <UILabel> ();
	}

	void OnPress(bool b_isPressed)
	{
		if (b_isPressed)
        {
            AudioManager.Instance.V_PlayClip(Lib.Aud.i_button, Lib.Aud.f_button);
            ngui_Sprite.spriteName = "sortOn_Button";
            ngui_Label.transform.localPosition = v2_LabelOnPos;
        }
		else
        {
            ngui_Sprite.spriteName = "sortOff_Button";
            ngui_Label.transform.localPosition = v2_LabelOffPos;
        }
	}

	void OnClick()
	{
        cs_CardPanel.V_ArrangeCards();
	}

}
