/*
 * Gives press feedback and click handling for the OK button on the merge result: a press swaps the
 * sprite and moves the label down from 5 to -3, and a click tells the parent's NGUIMerge_Effect to
 * close.
 */
using UnityEngine;

public class NGUIMerge_Effect_OkButton : MonoBehaviour 
{
	UISprite ngui_Sprite;
	UILabel ngui_Label;
	Vector2 v2_LabelOffPos = new Vector2(0f, 5f);
	Vector2 v2_LabelOnPos = new Vector2(0f, -3f);

	void Awake()
	{
		ngui_Sprite = GetComponentInChildren<UISprite>();
		ngui_Label = GetComponentInChildren<UILabel>();
	}

	public void OnPress(bool b_isPressed)
	{
		if(b_isPressed)
		{
			ngui_Sprite.spriteName = "defaultOn_Button";
			ngui_Label.transform.localPosition = v2_LabelOnPos;
		}
		else
		{
			ngui_Sprite.spriteName = "defaultOff_Button";
			ngui_Label.transform.localPosition = v2_LabelOffPos;
		}
	}

	public void OnClick()
	{
		// The parent must carry NGUIMerge_Effect.
		transform.parent.GetComponent<NGUIMerge_Effect>().V_OKButton();

		// During first play, closing the result opens the follow-up guide, then the tutorial popup.
		if(TitleManager.b_firstPlay)
		{
			MergeManager.Instance.V_TutorialPopUp(false);
		}
	}
}
