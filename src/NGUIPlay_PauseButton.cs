/*
 * Pause button shown during play. It hides itself on a first play and pins itself 80 units below
 * the top edge at a fixed x of 575. It swaps between lit and unlit sprites while pressed, and asks
 * PlayManager to pause on click.
 */
using UnityEngine;

public class NGUIPlay_PauseButton : MonoBehaviour
{
	private UISprite ngui_Sprite;

	//--------------------------------------------------------------------
	#region MonoBehaviour
	private void Awake()
	{
		ngui_Sprite = GetComponentInChildren<UISprite>();
	}

	private void Start()
	{
		if (TitleManager.b_firstPlay)
		{
			this.gameObject.SetActive(false);
		}

		// Only the y of the top-right viewport corner is used, because x is overwritten just
		// below.
		Vector2 v2_ButtonPos	= transform.parent.InverseTransformPoint(NGUITools.FindCameraForLayer(5).ViewportToWorldPoint(Vector2.one));

		v2_ButtonPos.x = 575.0f;
		v2_ButtonPos.y -= 80.0f;

		transform.localPosition = new Vector3(v2_ButtonPos.x,v2_ButtonPos.y,0.0f);
	}
	#endregion
	//--------------------------------------------------------------------
	private void OnPress(bool b_isPressed)
	{
		if (b_isPressed)
		{
			ngui_Sprite.spriteName = "pauseOn_Button";
		}
		else
		{
			ngui_Sprite.spriteName = "pauseOff_Button";
		}
	}

	private void OnClick()
	{
		PlayManager.Instance.V_PauseButton(true);
	}
	//--------------------------------------------------------------------
}
