/*
 * Moves and sizes a highlight frame on the merge screen to point at the next thing to fill.
 * V_SetInfoArea waits one frame, then reads the card panel, select panel and merge panel. It
 * targets the first selection slot if it is empty, otherwise the second. When both are filled, it
 * targets a slot chosen by merge percent in 10-point bands. The frame is hidden when the card
 * panel is empty, when the percent is 91–100, or during first play once the tutorial step is past
 * 10.
 */
using UnityEngine;
using System.Collections;

public class NGUIMerge_InfoArea : MonoBehaviour 
{
	UIWidget ngui_Widget;
	UISprite ngui_Sprite;
	TweenAlpha ngui_TweenAlpha;
	TweenScale ngui_TweenScale;
	/// <summary>
	/// Indices 0 and 1 are the two selection slots, sized 180×250. Indices 2–9 form two rows of
	/// four at y 160 and y 30, sized 90×125.
	/// </summary>
	Vector2[] v2_PosArray = new Vector2[]{new Vector2(-105, 110), new Vector2(85, 110), 
		new Vector2(285, 160), new Vector2(375, 160), new Vector2(465, 160), new Vector2(555, 160),
		new Vector2(285, 30), new Vector2(375, 30), new Vector2(465, 30), new Vector2(555, 30)
	};




	void Awake()
	{
		ngui_Widget = GetComponent<UIWidget>();
		ngui_Sprite = transform.FindChild("infoIndicator_Sprite").GetComponent<UISprite>();
		ngui_TweenAlpha = ngui_Sprite.GetComponent<TweenAlpha>();
		ngui_TweenScale = ngui_Sprite.GetComponent<TweenScale>();
	}

	void V_ShowInfoArea(Vector2 v2_Position, int i_widgetWidth, int i_widgetHeight)
	{
		// The tweens are replayed forward on every show; hiding only disables them.
		ngui_TweenAlpha.PlayForward();
		ngui_TweenScale.PlayForward();

		ngui_Widget.alpha = 1f;
		transform.localPosition = v2_Position;
		ngui_Widget.width = i_widgetWidth;
		ngui_Widget.height = i_widgetHeight;
		ngui_Sprite.width = i_widgetWidth;
		ngui_Sprite.height = i_widgetHeight;
	}

	void V_HideInfoArea()
	{
		ngui_TweenAlpha.enabled = false;
		ngui_TweenScale.enabled = false;
	
		ngui_Widget.alpha = 0f;
		transform.localPosition = Vector2.zero;
		ngui_Widget.width = 0;
		ngui_Widget.height = 0;
		ngui_Sprite.width = 0;
		ngui_Sprite.height = 0;
	}

	public void V_SetInfoArea()
	{
		StartCoroutine(IE_SetInfoArea());
    }
	
    IEnumerator IE_SetInfoArea()
    {
    	// Waits one frame before reading the panels.
    	yield return 0;

    	if(TitleManager.b_firstPlay && (NGUIPopUp_Tutorial.I_StepIndex > 10))
    	{
    		V_HideInfoArea();
			yield break;
    	}

    	if(!MergeManager.Instance.cs_CardPanel.B_IsEmpty)
    	{
    		if(MergeManager.Instance.cs_SelectPanel.cs_Card1 == null)
    		{
    			V_ShowInfoArea(v2_PosArray[0], 180, 250);
    		}
    		else if(MergeManager.Instance.cs_SelectPanel.cs_Card2 == null)
    		{
    			V_ShowInfoArea(v2_PosArray[1], 180, 250);
    		}
    		else
    		{
    			// Example: a percent of 35 fails the ≤20 and ≤30 tests, passes ≤40, and uses index
    			// 4 at (465,160). A value above 100 matches no branch, so the frame stays where it
    			// was.
    			if((int)MergeManager.Instance.cs_MergePanel.i_mergePercent <= 20)
    			{
					V_ShowInfoArea(v2_PosArray[2], 90, 125);
    			}
    			else if((int)MergeManager.Instance.cs_MergePanel.i_mergePercent <= 30)
    			{
					V_ShowInfoArea(v2_PosArray[3], 90, 125);
    			}
				else if((int)MergeManager.Instance.cs_MergePanel.i_mergePercent <= 40)
				{
					V_ShowInfoArea(v2_PosArray[4], 90, 125);
				}
				else if((int)MergeManager.Instance.cs_MergePanel.i_mergePercent <= 50)
				{
					V_ShowInfoArea(v2_PosArray[5], 90, 125);
				}
				else if((int)MergeManager.Instance.cs_MergePanel.i_mergePercent <= 60)
				{
					V_ShowInfoArea(v2_PosArray[6], 90, 125);
				}
				else if((int)MergeManager.Instance.cs_MergePanel.i_mergePercent <= 70)
				{
					V_ShowInfoArea(v2_PosArray[7], 90, 125);
				}
				else if((int)MergeManager.Instance.cs_MergePanel.i_mergePercent <= 80)
				{
					V_ShowInfoArea(v2_PosArray[8], 90, 125);
				}
				else if((int)MergeManager.Instance.cs_MergePanel.i_mergePercent <= 90)
				{
					V_ShowInfoArea(v2_PosArray[9], 90, 125);
				}
				else if((int)MergeManager.Instance.cs_MergePanel.i_mergePercent <= 100)
				{
					V_HideInfoArea();
				}
				
			}
    	
    	}
    	else
    	{
    		V_HideInfoArea();
    	}
	}
}
