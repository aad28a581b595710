/*
 * The merge button. A press swaps the sprite and drops the label 6 units, playing the click sound
 * only when both cards are selected. Release restores the look. A click calls V_MergeButton and,
 * during first play, opens the tutorial popup.
 */
using UnityEngine;

public class NGUIMerge_MergeButton : MonoBehaviour 
{
	UISprite ngui_Sprite;
	UILabel ngui_Label;
	Vector2 v2_LabelPressedPos = new Vector2(0, -6);

	void Awake()
	{

		ngui_Sprite = transform.FindChild("merge_Sprite").GetComponent<UISprite>();
		ngui_Label = transform.FindChild("merge_Label").GetComponent<UILabel>();
	}

	public void OnPress(bool b_isPressed)
	{
		if(b_isPressed)
		{
			if(MergeManager.Instance.cs_SelectPanel.cs_Card1 != null 
			   && MergeManager.Instance.cs_SelectPanel.cs_Card2 != null)
			{
				// With an incomplete selection, the press still changes the sprite but plays no
				// sound.
				AudioManager.Instance.V_PlayClip(Lib.Aud.i_button, Lib.Aud.f_button);
			}
			ngui_Sprite.spriteName = "composeOn_Button";
			ngui_Label.transform.localPosition = v2_LabelPressedPos;
		}
		else
		{
			ngui_Sprite.spriteName = "composeOff_Button";
			ngui_Label.transform.localPosition = Vector2.zero;
		}
	}
	
	public void OnClick()
	{
		MergeManager.Instance.V_MergeButton();

		if(TitleManager.b_firstPlay)
		{
			Util.CreateNGUI.CS_TutorialPopUp(GameObject.Find("popUp_Panel"));
		}

	}
}
