/*
 * Yes or No button of the purchase popup. While pressed it shows the On sprite, lowers the label
 * to y = -3 and plays the click sound; release restores the Off sprite and y = 5. A click calls
 * V_YesButton or V_NoButton on the parent's NGUIStore_PopUp_ProductPack, chosen by b_isYes.
 */
using UnityEngine;

public class NGUIStore_PopUp_ProductPackButton : MonoBehaviour
{
	public bool b_isYes;

	UISprite 			        ngui_Sprite;
	UILabel					    ngui_Label;

	Vector2 			        v2_LabelOffPos 	= new Vector2 (0f, 5f);
	Vector2 			        v2_LabelOnPos 	= new Vector2 (0f, -3f);

	void Awake ()
	{
		ngui_Sprite = GetComponentInChildren <UISprite> ();
		ngui_Label = GetComponentInChildren <UILabel> ();
	}

	public void OnPress (bool b_isPressed)
	{
		if (b_isPressed) {
            
            AudioManager.Instance.V_PlayClip(Lib.Aud.i_button, Lib.Aud.f_button);
            
            ngui_Sprite.spriteName = "defaultOn_Button";
			ngui_Label.transform.localPosition = v2_LabelOnPos;
		} else {
			ngui_Sprite.spriteName = "defaultOff_Button";
			ngui_Label.transform.localPosition = v2_LabelOffPos;
		}
	}

	void OnClick ()
	{
		if (b_isYes) {
            transform.parent.GetComponent<NGUIStore_PopUp_ProductPack>().V_YesButton();
		} else {
            transform.parent.GetComponent<NGUIStore_PopUp_ProductPack>().V_NoButton();
		}
	}
}
