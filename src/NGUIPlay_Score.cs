/*
 * Score label pinned near the top-left corner. It counts up toward PlayManager's score each
 * physics step and jumps straight down if that score drops.
 */
using UnityEngine;

public class NGUIPlay_Score : MonoBehaviour
{
	private int			i_score;
	private int			i_speed;
	private UILabel		ngui_Label;

	//--------------------------------------------------------------------
	#region MonoBehaviour
	private void Awake()
	{
		ngui_Label = GetComponent<UILabel>();
	}

	private void Start()
	{
		Vector2 v2_LabelPos	= transform.parent.InverseTransformPoint(NGUITools.FindCameraForLayer(5).ViewportToWorldPoint(new Vector2(0.0f,1.0f)));

		v2_LabelPos.x = -600.0f;
		v2_LabelPos.y -= 50.0f;

		transform.localPosition = new Vector3(v2_LabelPos.x,v2_LabelPos.y,0.0f);
	}

	private void FixedUpdate()
	{
		if (i_score < (int)PlayManager.Instance.i_score)
		{
			// Each step adds a tenth of the remaining gap, clamped to between 1 and 100, e.g. a
			// gap of 250 adds 25, a gap of 3 adds 1, and a gap of 5000 adds 100.
			i_speed = Mathf.RoundToInt(((int)PlayManager.Instance.i_score - i_score) * 0.1f);
			i_speed = Mathf.Clamp(i_speed,1,100);

			i_score += i_speed;
			ngui_Label.text = "SCORE: " + i_score;
		}
		else if (i_score > (int)PlayManager.Instance.i_score)
		{
			i_score = (int)PlayManager.Instance.i_score;
			ngui_Label.text = "SCORE: " + i_score;
		}
	}
	#endregion
	//--------------------------------------------------------------------
}
