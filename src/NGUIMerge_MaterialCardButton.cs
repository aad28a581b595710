/*
 * Tells a hold from a tap on a card slot. Press time is recorded; on release, a hold longer than
 * 0.5 s opens the card info popup and a shorter tap selects the card through MergeManager. An
 * empty slot instead shows description text 50011 at v2_DescriptionPos.
 */
using UnityEngine;

public class NGUIMerge_MaterialCardButton : MonoBehaviour 
{
	NGUI_Card cs_NGUICard;
	public Vector2 v2_DescriptionPos;

	float f_time;

	void Awake()
	{
		cs_NGUICard = GetComponent<NGUI_Card>();
	}

	void OnPress(bool b_isPress)
	{
		if(b_isPress)
		{
			f_time = Time.time;
		}
		else
		{
			if(cs_NGUICard.CS_Card != null)
			{
				if(Time.time - f_time > 0.5f)
				{
					// The popup parent is found by the name "popUp_Panel" on each release.
					Util.CreateNGUI.CS_CardInfoPopUp(GameObject.Find("popUp_Panel"), cs_NGUICard.CS_Card);
				}
				else
				{
					MergeManager.Instance.V_SelectCardButton(cs_NGUICard.CS_Card);
				}
			}
			else
			{
				NGUIPopUp_Description ngui_Description = Util.CreateNGUI.CS_Description(GameObject.Find("popUp_Panel"), true);
				ngui_Description.V_SetText(50011);
				ngui_Description.V_SetPosition(v2_DescriptionPos);
			}
		}
	}
}
