/*
 * Description popup for skills or plain text. It fades in on Start and fades out and destroys
 * itself on click. When b_isAutoDestruct is set, it also starts that fade-out by itself after a
 * wait. V_SetText either looks up a skill's min and max for a level to build a colored
 * description, or shows a text by number.
 */
using UnityEngine;
using System.Collections;

public class NGUIPopUp_Description : MonoBehaviour {
	public bool b_isAutoDestruct;
	GameObject go_Description;
	NGUILabel_Localization cs_DescriptionLabel;
	UIWidget ngui_Widget;
	Collider c_Collider;
	bool b_isActive;
	
	void Awake ()
	{
		go_Description = transform.FindChild ("description_Container").gameObject;
		cs_DescriptionLabel = transform.FindChild ("description_Container/description_Label").GetComponent<NGUILabel_Localization>();
		ngui_Widget = GetComponent<UIWidget>();
		c_Collider = GetComponent<Collider>();
	}
	
	void Start ()
	{
		ngui_Widget.alpha = 0f;
		StartCoroutine(IE_FadeEffect(true));
	}
	
	public void OnClick ()
	{
		StartCoroutine(IE_FadeEffect(false));
	}
	
	public void V_SetText (int i_skillNo, int i_skillLevel, float f_skillValue, string s_floatPoint)
	{
		// The column name is built from the level, so level 2 reads "LEVEL2MIN" and "LEVEL2MAX".
		// float.Parse throws if the stored text is not a number.
		float f_minValue = float.Parse (Util.Other.S_FindText (DataManager.XNL_SkillNodeList, "SKILLNO", i_skillNo, "LEVEL" + i_skillLevel + "MIN"));
		float f_maxValue = float.Parse (Util.Other.S_FindText (DataManager.XNL_SkillNodeList, "SKILLNO", i_skillNo, "LEVEL" + i_skillLevel + "MAX"));
		// Max is passed before min, matching the parameter order of V_SetSkillDescription.
		cs_DescriptionLabel.V_SetSkillDescription (i_skillNo, f_skillValue, s_floatPoint, f_maxValue, f_minValue);
	}
	
	public void V_SetText (int i_textNo)
	{
		cs_DescriptionLabel.V_SetTextNo (i_textNo);
	}
	
	public void V_SetPosition (Vector2 v2_Pos)
	{
		go_Description.transform.localPosition = v2_Pos;
	}

	public void V_SetCollider (bool b_isActive)
	{
		// This is the only place the popup enables its collider; fade-in leaves it as set.
		c_Collider.enabled = b_isActive;
	}
	
	public IEnumerator IE_FadeEffect (bool b_isIn)
	{
		if (b_isIn)
		{
			b_isActive = true;
			
			// A fade-out started during fade-in sets b_isActive false and ends this loop early.
			while (ngui_Widget.alpha < 1f && b_isActive)
			{
				ngui_Widget.alpha += 5f * Time.deltaTime;
				yield return 0;
			}
			
			if (b_isAutoDestruct) {
				// After waiting on Coroutine.ThreeSeconds, it starts its own fade-out in a new
				// coroutine.
				yield return Coroutine.ThreeSeconds;
				StartCoroutine(IE_FadeEffect (false));
			}
			
			yield break;
		} 
		else 
		{
			b_isActive = false;
			c_Collider.enabled = false;
			
			while (ngui_Widget.alpha > 0f && !b_isActive) 
			{
				ngui_Widget.alpha -= 5f * Time.deltaTime;
				yield return 0;
			}
			
			Destroy(gameObject);
			yield break;
		}
	}
}
