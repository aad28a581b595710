/*
 * Guide pop-up with five pages: page i, from 0 to 4, shows sprite guide0i_Sprite and text number
 * 40810 + i, and the arrow buttons step through them. The left arrow is hidden on the first page
 * and the right arrow on the last. On a first play, the exit button stays invisible until the last
 * page and the game is paused while the pop-up is open. Otherwise, the tutorial arrow on the exit
 * button is removed. Fading out disables the collider and destroys the object.
 */
using UnityEngine;
using System.Collections;

public class NGUIPlay_PopUp_Guide : MonoBehaviour
{
	public bool					b_isActive;
	private UISprite			ngui_GuideSprite;
	private NGUILabel_Localization	cs_GuideLabel;

	private UISprite			ngui_LeftArrow;
	private UISprite			ngui_RightArrow;
	private UISprite			ngui_Exit;

	private UIWidget			ngui_Widget;
	private Collider			c_Collider;
	private int 				i_index;
	
	//--------------------------------------------------------------------
	#region MonoBehaviour
	private void Awake()
	{
		ngui_GuideSprite	= transform.FindChild("guide_Container/guide_Sprite").GetComponent<UISprite>();
		cs_GuideLabel		= transform.FindChild("guide_Container/guide_Label").GetComponent<NGUILabel_Localization>();
		ngui_LeftArrow		= transform.FindChild("leftArrow_Button").GetComponent<UISprite>();
		ngui_RightArrow		= transform.FindChild("rightArrow_Button").GetComponent<UISprite>();
		ngui_Exit			= transform.FindChild("exit_Button").GetComponent<UISprite>();
		ngui_Widget			= GetComponent<UIWidget>();
		c_Collider			= GetComponent<Collider>();
	}

	private void Start()
	{
		if (TitleManager.b_firstPlay)
		{
			ngui_Exit.alpha = 0.0f;
		}
		else
		{
			transform.FindChild("exit_Button/tutArrow_Widget").gameObject.SetActive(false);
		}

		ngui_LeftArrow.alpha	= 0.0f;
		ngui_GuideSprite.spriteName	= "guide00_Sprite";
		cs_GuideLabel.V_SetTextNo(40810);
		ngui_Widget.alpha		= 0.0f;
		StartCoroutine(IE_FadeEffect(true));
	}
	#endregion
	//--------------------------------------------------------------------
	#region Button
	public void V_ArrowButton(bool b_isForward)
	{
		// Arrow clicks are ignored once the pop-up has started fading out.
		if (b_isActive)
		{
			if (b_isForward)
			{
				i_index++;
				// Clamping keeps the index in 0..4, so the sprite name stays a single digit, e.g.
				// going forward from page 4 stays on page 4.
				i_index = Mathf.Clamp(i_index,0,4);
				ngui_GuideSprite.spriteName	= "guide0" + i_index + "_Sprite";
				cs_GuideLabel.V_SetTextNo(40810 + i_index);
				
				if (i_index == 4)
				{
					ngui_RightArrow.alpha = 0.0f;
					ngui_LeftArrow.alpha = 1.0f;

					if (TitleManager.b_firstPlay)
					{
						ngui_Exit.alpha = 1.0f;
					}
				}
				else
				{
					ngui_RightArrow.alpha = 1.0f;
					ngui_LeftArrow.alpha = 1.0f;

					if (TitleManager.b_firstPlay)
					{
						ngui_Exit.alpha = 0.0f;
					}
				}
			}
			else
			{
				// Going back from page 0 clamps to 0 and keeps the first page.
				i_index--;
				i_index = Mathf.Clamp(i_index,0,4);
				ngui_GuideSprite.spriteName	= "guide0" + i_index + "_Sprite";
				cs_GuideLabel.V_SetTextNo(40810 + i_index);

				if (i_index == 0)
				{
					ngui_LeftArrow.alpha = 0.0f;
					ngui_RightArrow.alpha = 1.0f;

					if (TitleManager.b_firstPlay)
					{
						ngui_Exit.alpha = 0.0f;
					}
				}
				else
				{
					ngui_LeftArrow.alpha = 1.0f;
					ngui_RightArrow.alpha = 1.0f;

					if (TitleManager.b_firstPlay)
					{
						ngui_Exit.alpha = 0.0f;
					}
				}
			}
		}
	}

	public void V_ExitButton()
	{
		StartCoroutine(IE_FadeEffect(false));
	}
	#endregion
	//--------------------------------------------------------------------
	#region Coroutine
	private IEnumerator IE_FadeEffect(bool b_isIn)
	{
		if (b_isIn)
		{
			b_isActive			= true;
			c_Collider.enabled 	= true;

			if (TitleManager.b_firstPlay)
			{
				PlayManager.b_isPause= true;
			}

			// Checking b_isActive lets a fade-out started during the fade-in stop this loop.
			while(ngui_Widget.alpha < 1.0f && b_isActive)
			{
				ngui_Widget.alpha += 5.0f * Time.deltaTime;
				yield return 0;
			}

			yield break;
		}

		b_isActive			= false;
		c_Collider.enabled	= false;
		
		while(ngui_Widget.alpha > 0.0f && !b_isActive)
		{
			ngui_Widget.alpha -= 5.0f * Time.deltaTime;
			yield return 0;
		}

		// The pause is lifted only after the fade-out completes, and only on a first play,
		// matching where it was set.
		if (TitleManager.b_firstPlay)
		{
			PlayManager.b_isPause= false;
		}

		Destroy(this.gameObject);
	}
	#endregion
	//--------------------------------------------------------------------
}
