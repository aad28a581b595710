/*
 * On a main merge slot, telling a hold from a tap: releasing a filled slot after more than 0.5 s
 * opens the card info popup, and a shorter press hands the card to MergeManager. Releasing an
 * empty slot shows a description chosen by i_cardIndex.
 */
using UnityEngine;

public class NGUIMerge_SelectedCardButton : MonoBehaviour
{
	public Vector2 v2_DescriptionPos;
	public int i_cardIndex;		// 0 - selectedCard1_Button / 1 - selectedCard2_Button

	private NGUI_Card cs_NGUICard;
	/// <summary>
	/// Time of the last press; it is read on release to measure how long the press lasted.
	/// </summary>
	private float f_time = 0f;

	void Awake()
	{
		cs_NGUICard = GetComponent<NGUI_Card> ();
	}

	void OnPress(bool b_isPress)
	{
		if (b_isPress) {
			f_time = Time.time;
		} else {
			if (cs_NGUICard.CS_Card != null) {
				// For example, pressed at 3.0 s and released at 3.6 s gives 0.6 > 0.5, so the info
				// popup opens.
				if (Time.time - f_time > 0.5f) {
					Util.CreateNGUI.CS_CardInfoPopUp (GameObject.Find ("popUp_Panel"), cs_NGUICard.CS_Card);
				} else {
					MergeManager.Instance.V_SelectCardButton (cs_NGUICard.CS_Card);
				}
			} else {
				// 짧게 눌러봤을 때 버튼별 타이틀은 따로 지정해줌
				if (i_cardIndex == 0) {
					NGUIPopUp_Description cs_popUp = Util.CreateNGUI.CS_Description (GameObject.Find ("popUp_Panel"), true);
					cs_popUp.V_SetText (50009);
					cs_popUp.V_SetPosition (v2_DescriptionPos);
				} else {
					NGUIPopUp_Description cs_popUp = Util.CreateNGUI.CS_Description (GameObject.Find ("popUp_Panel"), true);
					cs_popUp.V_SetText (50010);
					cs_popUp.V_SetPosition (v2_DescriptionPos);
				}
			}
		}
	}
}
