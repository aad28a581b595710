/*
 * A card-level filter button. Every frame it shows the on sprite and a lowered label when its
 * i_level equals the card panel's wanted level, and the off look otherwise. A click asks
 * MergeManager to select that level.
 */
using UnityEngine;

public class NGUIMerge_LevelButton : MonoBehaviour 
{
	/// <summary>
	/// Public, so each button's level is assigned from outside this class.
	/// </summary>
	public int i_level;
	UISprite ngui_Sprite;
	UILabel ngui_Label;
	Vector2 v2_LabelOnPos = new Vector2(0, -3);
	Vector2 v2_LabelOffPos = new Vector2(0, 2);

	void Awake()
	{
		ngui_Sprite = GetComponentInChildren<UISprite>();
		ngui_Label = GetComponentInChildren<UILabel>();
	}

	void Update()
	{
		if(i_level == MergeManager.Instance.cs_CardPanel.i_wantedCardLevel)
		{
			ngui_Sprite.spriteName = "cardLvlOn_Button";
			ngui_Label.transform.localPosition = v2_LabelOnPos;
		}
		else
		{
			ngui_Sprite.spriteName = "cardLvlOff_Button";
			ngui_Label.transform.localPosition = v2_LabelOffPos;
		}

    }

	void OnClick()
	{
		MergeManager.Instance.V_WantedCardLevelButton(i_level);
	}

}
