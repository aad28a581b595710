/*
 * Colors the quest name and description labels orange-yellow when active and gray otherwise. It
 * then loads the localized name (key number 0) and the description plus progress text for the same
 * text number.
 */
using UnityEngine;

public class NGUIAchievements_Quest_InfoContainer : MonoBehaviour {
	NGUILabel_Localization cs_NameLabel;
	NGUILabel_Localization cs_InfoLabel;
	
	void Awake ()
	{
		cs_NameLabel = transform.FindChild ("questName_Label").GetComponent<NGUILabel_Localization> ();
		cs_InfoLabel = transform.FindChild ("questInfo_Label").GetComponent<NGUILabel_Localization> ();
	}
	
	public void V_SetInfo (bool b_isActive, int i_questTextNo, string s_progressText)
	{
		if (b_isActive) {
			Color c = new Color (0.969f, 0.710f, 0.173f);
			cs_NameLabel.color = c;
			cs_InfoLabel.color = c;
		} else {
			Color c = new Color (0.4f, 0.4f, 0.4f);
			cs_NameLabel.color = c;
			cs_InfoLabel.color = c;
		}
		
		cs_NameLabel.V_SetTextNo (i_questTextNo, 0);
		cs_InfoLabel.V_SetQuestDescription (i_questTextNo, s_progressText);
	}
}
