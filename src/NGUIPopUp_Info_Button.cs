/*
 * Popup button that swaps its sprite and lowers its label while held, plays the button sound on
 * press, and on click passes i_buttonIndex to the parent NGUIPopUp_Info.
 */
using UnityEngine;

public class NGUIPopUp_Info_Button : MonoBehaviour {
	public int i_buttonIndex;
	UISprite ngui_Sprite;
	UILabel ngui_Label;
	
	/// <summary>
	/// The label drops 8 units when pressed, from y = 5 to y = -3.
	/// </summary>
	Vector2 v2_LabelOffPos = new Vector2 (0f, 5f);
	Vector2 v2_LabelOnPos = new Vector2 (0f, -3f);
	
	void Awake ()
	{
		ngui_Sprite = GetComponentInChildren<UISprite> ();
		ngui_Label = GetComponentInChildren<UILabel> ();
	}
	
	public void OnPress(bool b_isPressed)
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
	
	public void OnClick ()
	{
		// The button must be a direct child of the NGUIPopUp_Info object.
		transform.parent.GetComponent<NGUIPopUp_Info> ().V_Button (i_buttonIndex);
	}
}
