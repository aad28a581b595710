/*
 * Confirmation or notice popup. V_SetPopUp shows a text and, when given an event, lays out No and
 * Yes buttons; without one, a single centered button remains and Yes is hidden. Child buttons
 * report their index through V_Button, which fades the popup out and, for index 1, runs the stored
 * event. b_isActive gates input, so clicks during a fade-out are ignored.
 */
using UnityEngine;
using System;
using System.Collections;

public class NGUIPopUp_Info : MonoBehaviour {
	public bool b_isActive;
	
	NGUILabel_Localization cs_InfoLabel;
	NGUIPopUp_Info_Button cs_YesButton;
	NGUIPopUp_Info_Button cs_NoButton;
	UIWidget ngui_Widget;
	Collider c_Collider;
	EventDelegate ed_Event;
	
	/// <summary>
	/// Yes sits right and No left, 125 units from center; a lone button takes the center.
	/// </summary>
	Vector2 v2_YesPos = new Vector2 (125f, -175f);
	Vector2 v2_NoPos = new Vector2 (-125f, -175f);
	Vector2 v2_OkPos = new Vector2 (0f, -175f);
	
	void Awake ()
	{
		cs_InfoLabel = transform.FindChild ("info_Container/info_Label").GetComponent<NGUILabel_Localization>();
		cs_YesButton = transform.FindChild ("yes_Button").GetComponent<NGUIPopUp_Info_Button>();
		cs_NoButton = transform.FindChild ("no_Button").GetComponent<NGUIPopUp_Info_Button>();
		ngui_Widget = GetComponent<UIWidget>();
		c_Collider = GetComponent<Collider>();
	}
	
	void Start ()
	{
		ngui_Widget.alpha = 0f;
		StartCoroutine(IE_FadeEffect(true));
	}
	
	public void V_SetPopUp (int i_textNo, EventDelegate ed_TargetEvent)
	{
		cs_InfoLabel.V_SetTextNo (i_textNo);
		
		if (ed_TargetEvent != null) {
			// ed_Event is only stored here, so index 1 must come only from the two-button layout.
			ed_Event = ed_TargetEvent;
			
			cs_NoButton.GetComponentInChildren<NGUILabel_Localization> ().V_SetTextNo (50015);
			cs_NoButton.transform.localPosition = v2_NoPos;
			
			cs_YesButton.GetComponentInChildren<NGUILabel_Localization> ().V_SetTextNo (50014);
			cs_YesButton.transform.localPosition = v2_YesPos;
		} else {
			cs_NoButton.GetComponentInChildren<NGUILabel_Localization> ().V_SetTextNo (50016);
			cs_NoButton.transform.localPosition = v2_OkPos;
			// Hiding Yes leaves index 0 as the only reachable choice.
			cs_YesButton.gameObject.SetActive(false);
		}
	}
	
	public void V_Button (int i_buttonIndex)
	{
		if (b_isActive) {
			switch (i_buttonIndex) {
				case 1:
					// StartCoroutine runs up to the first yield at once, so b_isActive and the
					// collider are already off before the event runs.
					StartCoroutine(IE_FadeEffect(false));
					ed_Event.Execute();
					break;
				case 0:
					StartCoroutine(IE_FadeEffect(false));
					break;
				default:
					Debug.Log ("Wrong Index");
					break;
			}
		}
	}
	
	IEnumerator IE_FadeEffect (bool b_isIn)
	{
		if (b_isIn) {
			b_isActive = true;
			c_Collider.enabled = true;
			
			while (ngui_Widget.alpha < 1f && b_isActive) {
				ngui_Widget.alpha += 5f * Time.deltaTime;
				yield return 0;
			}
			
			yield break;
		} else {
			b_isActive = false;
			c_Collider.enabled = false;
			
			while (ngui_Widget.alpha > 0f && !b_isActive) {
				ngui_Widget.alpha -= 5f * Time.deltaTime;
				yield return 0;
			}
			
			Destroy (gameObject);
			yield break;
		}
	}
}
