/*
 * One button of the pause menu. While pressed it shows the lit sprite, plays the button sound and
 * lowers its label by 5 units to look pushed in. On click it forwards its inspector-set index to
 * the NGUIPlay_Pause on its parent.
 */
using UnityEngine;

public class NGUIPlay_Pause_Button : MonoBehaviour
{
	public int 			i_buttonIndex;
	private UISprite		ngui_Sprite;
	private UILabel		ngui_Label;

	private Vector2		v2_LabelOffPos	= new Vector2(0.0f,5.0f);
	private Vector2		v2_LabelOnPos	= new Vector2(0.0f,0.0f);
	
	//--------------------------------------------------------------------
	#region MonoBehaviour
	private void Awake()
	{
		ngui_Sprite	= GetComponentInChildren<UISprite>();
		ngui_Label	= GetComponentInChildren<UILabel>();
	}
	#endregion
	//--------------------------------------------------------------------
	private void OnPress(bool b_isPressed)
	{
		if (b_isPressed)
		{
			AudioManager.Instance.V_PlayClip(Lib.Aud.i_button,Lib.Aud.f_button);
				
			ngui_Sprite.spriteName	= "menuOn_Button";
			ngui_Label.transform.localPosition = new Vector3(v2_LabelOnPos.x,v2_LabelOnPos.y,0.0f);
		}
		else
		{
			ngui_Sprite.spriteName	= "menuOff_Button";
			ngui_Label.transform.localPosition = new Vector3(v2_LabelOffPos.x,v2_LabelOffPos.y,0.0f);
		}
	}

	private void OnClick()
	{
		// The parent must carry an NGUIPlay_Pause component, which ignores the index unless the
		// menu is active.
		transform.parent.GetComponent<NGUIPlay_Pause>().V_Button(i_buttonIndex);
	}
}
