/*
 * Tapping opens a description popup on the popUp_Panel object, showing text 50012 at
 * v2_DescriptionPos.
 */
using UnityEngine;

public class NGUIMerge_MergePercentButton : MonoBehaviour
{
	public Vector2 v2_DescriptionPos;

	void OnClick()
	{
		NGUIPopUp_Description cs_popUp = Util.CreateNGUI.CS_Description (GameObject.Find ("popUp_Panel"), true);
		cs_popUp.V_SetText (50012);
		cs_popUp.V_SetPosition (v2_DescriptionPos);
	}
}
