/*
 * Fills in and reveals the panel describing the card a merge produced. Start hides the card
 * widget, the info widget and the background. V_ShowDescription sets the card, then the level,
 * name and two skill slots, then plays the UIPlayTween forward and a drop sound.
 */
using UnityEngine;

public class NGUIMerge_Effect_ResultInfoContainer : MonoBehaviour 
{
	UIPlayTween ngui_PlayTween;

	void Awake()
	{
		ngui_PlayTween = GetComponent<UIPlayTween>();
	}

	void Start()
	{
		transform.FindChild("card_Widget").GetComponent<UIWidget>().alpha = 0f;
		transform.FindChild("cardInfo_Widget").GetComponent<UIWidget>().alpha = 0f;
		transform.FindChild("result_Background").GetComponent<UISprite>().alpha = 0f;
	}

	public void V_ShowDescription(Snake_Card cs_Card)
	{
		V_SetCard(cs_Card);
		V_SetCardInfo(cs_Card);
		ngui_PlayTween.Play(true);
		AudioManager.Instance.V_PlayClip(Lib.Aud.i_mergeCardDrop, Lib.Aud.f_mergeCardDrop);
	}

	void V_SetCard(Snake_Card cs_Card)
	{
		// The card widget's NGUI_Card is looked up three times, once per statement.
		transform.FindChild("card_Widget").GetComponent<NGUI_Card>().CS_Card = cs_Card;
		transform.FindChild("card_Widget").GetComponent<NGUI_Card>().V_Hide();
		transform.FindChild("card_Widget").GetComponent<UIWidget>().alpha = 1f;

	}


	void V_SetCardInfo(Snake_Card cs_Card)
	{
		NGUILabel_Localization cs_LevelLabel = transform.FindChild("cardInfo_Widget/level_Label").GetComponent<NGUILabel_Localization>();
		NGUILabel_Localization cs_NameLabel = transform.FindChild("cardInfo_Widget/cardName_Label").GetComponent<NGUILabel_Localization>();
		NGUI_SkillContainer cs_Skill1Container = transform.FindChild("cardInfo_Widget/skill1_Button").GetComponent<NGUI_SkillContainer>();
		NGUI_SkillContainer cs_Skill2Container = transform.FindChild("cardInfo_Widget/skill2_Button").GetComponent<NGUI_SkillContainer>();

		// The level label reads "Lv.<level> Card".
		cs_LevelLabel.V_SetText(("Lv." + cs_Card.i_cardInfoArray[(int)Lib.Card.Info.Lvl]  + " Card"));
		cs_NameLabel.V_SetTextNo(cs_Card.i_cardInfoArray[0]);
		
		// Skill number 0 marks an empty slot, which is cleared with V_EmptyInfo.
		if(cs_Card.i_skillNoArray[0] != 0)
		{

			// The shown value is the stored skill value minus the matching f_encryptionFloatArray
			// entry.
			float f_skillValue = cs_Card.f_skillValueArray[0] - cs_Card.f_encryptionFloatArray[0];
			string str_decimalPoint = Util.Other.S_FindText(DataManager.XNL_SkillNodeList, "SKILLNO", cs_Card.i_skillNoArray[0], "DP");
			// The skill's DP text becomes a numeric format string, so "2" gives "f2" for two
			// decimals. float.Parse throws if the DP text is not a number.
			str_decimalPoint = "f" + float.Parse(str_decimalPoint);
			
			cs_Skill1Container.V_SetSkillInfo(cs_Card.i_skillNoArray[0], cs_Card.i_cardInfoArray[(int)Lib.Card.Info.Lvl], f_skillValue, str_decimalPoint);

		}
		else{
			cs_Skill1Container.V_EmptyInfo();
		}

		if(cs_Card.i_skillNoArray[1] != 0)
		{
			
			float f_skillValue = cs_Card.f_skillValueArray[1] - cs_Card.f_encryptionFloatArray[1];
			string str_decimalPoint = Util.Other.S_FindText(DataManager.XNL_SkillNodeList, "SKILLNO", cs_Card.i_skillNoArray[1], "DP");
			str_decimalPoint = "f" + float.Parse(str_decimalPoint);
			
			cs_Skill2Container.V_SetSkillInfo(cs_Card.i_skillNoArray[1], cs_Card.i_cardInfoArray[(int)Lib.Card.Info.Lvl], f_skillValue, str_decimalPoint);
			
		}
		else
		{
			cs_Skill2Container.V_EmptyInfo();
		}

    }

}
