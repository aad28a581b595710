/*
 * Time label pinned 50 units below the top edge at the horizontal centre, showing PlayManager's
 * timer as whole seconds.
 */
using UnityEngine;

public class _NGUIPlay_Time : MonoBehaviour
{
	private UILabel		ngui_Label;
	private float 		f_timer;

	//--------------------------------------------------------------------
	#region MonoBehaviour
	private void Awake()
	{
		ngui_Label = GetComponent<UILabel>();
	}

	private void Start()
	{
		Vector2 v2_LabelPos	= transform.parent.InverseTransformPoint(NGUITools.FindCameraForLayer(5).ViewportToWorldPoint(Vector2.one));

		v2_LabelPos.x = 0.0f;
		v2_LabelPos.y -= 50.0f;

		transform.localPosition = new Vector3(v2_LabelPos.x,v2_LabelPos.y,0.0f);
	}

	private void Update()
	{
		// The text is refreshed only when the timer has moved more than one second past the last
		// shown value, e.g. a shown 12 stays until the timer exceeds 13.
		if ((float)PlayManager.Instance.f_timer - f_timer > 1.0f)
		{
			f_timer = (float)PlayManager.Instance.f_timer;
			ngui_Label.text = f_timer.ToString("f0");
		}
	}
	#endregion
	//--------------------------------------------------------------------
}
