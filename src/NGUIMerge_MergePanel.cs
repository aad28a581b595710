/*
 * Shows the predicted outcome of the current selection: the success percent, up to four distinct
 * skills from the two main cards, and the position of the info-area frame. V_ShowResult and
 * V_ResetResult run the same three steps in the same order, and the info area reads i_mergePercent
 * a frame later. IE_ShowPercent is started once in Start and runs for the component's life. It
 * moves the displayed number one step per frame toward i_mergePercent, then sleeps until the two
 * differ again.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

public class NGUIMerge_MergePanel : MonoBehaviour 
{
	NGUIMerge_InfoArea cs_InfoArea;
	
	/// <summary>
	/// Target percent, also read by NGUIMerge_InfoArea; i_innerMergePercent is the displayed value
	/// that trails it.
	/// </summary>
	public ObscuredInt i_mergePercent;
	int i_innerMergePercent;
	NGUILabel_Localization cs_PercentLabel;
	UISprite[] ngui_SkillSpriteArray = new UISprite[4];
	NGUILabel_Localization[] cs_SkillLabelArray = new NGUILabel_Localization[4];
	NGUILabel_Localization cs_InfoLabel;
	/// <summary>
	/// Skill numbers for the four display slots, with 0 meaning an empty slot.
	/// </summary>
	int[] i_estimatedSkillArray = new int[4];
	
	void Awake()
	{
		cs_InfoArea = transform.FindChild("infoArea_Container").GetComponent<NGUIMerge_InfoArea>();
		cs_PercentLabel = transform.FindChild("mergeInfo_Container/percent_Container/percent_Label").GetComponent<NGUILabel_Localization>();
		for(int i = 0; i < ngui_SkillSpriteArray.Length; i ++)
		{
			ngui_SkillSpriteArray[i] = transform.FindChild("mergeInfo_Container/skills_Container/skill" + i + "_Sprite").GetComponent<UISprite>();
		}
		for(int i = 0; i < cs_SkillLabelArray.Length; i ++)
		{
			cs_SkillLabelArray[i] = transform.FindChild("mergeInfo_Container/skills_Container/skillLabels_Container/skill" + i + "_Label").GetComponent<NGUILabel_Localization>();
		}

		cs_InfoLabel = transform.FindChild("mergeInfo_Container/skills_Container/skillLabels_Container/info_Label").GetComponent<NGUILabel_Localization>();
	}
	
	void Start()
	{

		StartCoroutine(IE_ShowPercent());
        V_ShowResult();
	}

    public void V_ShowResult()
    {
		V_EstimatedSkill();
		V_CalculatePercent();
		cs_InfoArea.V_SetInfoArea();
	}

	public void V_ResetResult()
	{
		V_EstimatedSkill();
		V_CalculatePercent();
		cs_InfoArea.V_SetInfoArea();
	}

	void V_CalculatePercent()
	{
		// Example: a level-4 first card, a lower second card and two material cards give 50 + 10 +
		// 10 + 10 = 80. This method does not cap the total.
		i_mergePercent = 0;

		if(MergeManager.Instance.cs_SelectPanel.cs_Card1 != null)
		{
			if((int)MergeManager.Instance.cs_SelectPanel.cs_Card1.i_cardInfoArray[(int)Lib.Card.Info.Lvl] == 4)
			{
				i_mergePercent += 50;
			}
			else
			{
				i_mergePercent += 10;
			}
		}

		if(MergeManager.Instance.cs_SelectPanel.cs_Card2 != null)
		{
			if((int)MergeManager.Instance.cs_SelectPanel.cs_Card2.i_cardInfoArray[(int)Lib.Card.Info.Lvl] == 4)
			{
				i_mergePercent += 50;
			}
			else
			{
				i_mergePercent += 10;
			}
		}

		// Null entries are skipped; each filled material slot adds 10.
		foreach(Snake_Card cs_Card in MergeManager.Instance.cs_SelectPanel.cs_MaterialCardArray)
		{
			if(cs_Card != null)
			{
				i_mergePercent += 10;
			}
		}


	}

	IEnumerator IE_ShowPercent()
	{
		// Built once and reused; WaitUntil re-checks its predicate every frame.
		WaitUntil WaitDif = new WaitUntil(() =>(i_innerMergePercent != i_mergePercent));
		while(true)
		{
			while(i_innerMergePercent < i_mergePercent)
			{
				i_innerMergePercent ++;
				// Keeps the label within 0–100. If the target is above 100, the counter holds at
				// 100 and this loop keeps yielding each frame until the target drops.
				i_innerMergePercent = Mathf.Clamp(i_innerMergePercent, 0, 100);
				cs_PercentLabel.V_SetText(i_innerMergePercent.ToString());

				yield return 0;
			}

			while(i_innerMergePercent > i_mergePercent)
			{
				i_innerMergePercent --;
				i_innerMergePercent = Mathf.Clamp(i_innerMergePercent, 0, 100);
				cs_PercentLabel.V_SetText(i_innerMergePercent.ToString());
				
				yield return 0;
			}

			yield return WaitDif;
		}
	}

	void V_EstimatedSkill()
	{

		// Clears all four slots before the skills are rebuilt.
		for(int i = 0; i< i_estimatedSkillArray.Length; i ++)
		{
			i_estimatedSkillArray[i] = 0;
		}
		
		if(MergeManager.Instance.cs_SelectPanel.cs_Card1 != null)
		{
			Snake_Card cs_Card = MergeManager.Instance.cs_SelectPanel.cs_Card1;
			
			if((int)cs_Card.i_skillNoArray[0] != 0)
			{
				// Scans the slots in order, stopping at a slot that already holds this skill, so
				// duplicates are dropped, or filling the first 0 slot. Example: first card skills
				// 3 and 5 and second card skills 5 and 7 give [3,5,7,0]. Two cards with two skills
				// each never need more than the four slots.
				for(int i = 0; i< i_estimatedSkillArray.Length; i ++)
				{
					if(i_estimatedSkillArray[i] == (int)cs_Card.i_skillNoArray[0])
					{
						break;
					}
					if(i_estimatedSkillArray[i] == 0)
					{
						i_estimatedSkillArray[i] = (int)cs_Card.i_skillNoArray[0];
						break;
					}
				}
			}
			
			if((int)cs_Card.i_skillNoArray[1] != 0)
			{
				for(int i = 0; i< i_estimatedSkillArray.Length; i ++)
				{
					if(i_estimatedSkillArray[i] == (int)cs_Card.i_skillNoArray[1])
					{
						break;
					}
					if(i_estimatedSkillArray[i] == 0)
					{
						i_estimatedSkillArray[i] = (int)cs_Card.i_skillNoArray[1];
						break;
					}
				}
			}
		}
		
		if(MergeManager.Instance.cs_SelectPanel.cs_Card2 != null)
		{
			Snake_Card cs_Card = MergeManager.Instance.cs_SelectPanel.cs_Card2;
			
			if((int)cs_Card.i_skillNoArray[0] != 0)
			{
				for(int i = 0; i< i_estimatedSkillArray.Length; i ++)
				{
					if(i_estimatedSkillArray[i] == (int)cs_Card.i_skillNoArray[0])
					{
						break;
					}
					if(i_estimatedSkillArray[i] == 0)
					{
						i_estimatedSkillArray[i] = (int)cs_Card.i_skillNoArray[0];
						break;
					}
				}
			}
			
			if((int)cs_Card.i_skillNoArray[1] != 0)
			{
				for(int i = 0; i< i_estimatedSkillArray.Length; i ++)
				{
					if(i_estimatedSkillArray[i] == (int)cs_Card.i_skillNoArray[1])
					{
						break;
					}
					if(i_estimatedSkillArray[i] == 0)
					{
						i_estimatedSkillArray[i] = (int)cs_Card.i_skillNoArray[1];
						break;
					}
				}
			}
		}
		
		for(int i = 0; i < i_estimatedSkillArray.Length; i++)
		{
			// The sprite is named by the skill number, so an empty slot gets "0".
			ngui_SkillSpriteArray[i].spriteName = i_estimatedSkillArray[i].ToString();
			
			if(i_estimatedSkillArray[i] != 0)
			{
				cs_SkillLabelArray[i].alpha = 1f;
				cs_SkillLabelArray[i].V_SetTextNo(i_estimatedSkillArray[i]);
			}
			else
			{
				cs_SkillLabelArray[i].alpha = 0f;
				cs_SkillLabelArray[i].V_EmptyText();
			}
		}

		// The info label shows only once a second card is selected.
		if(MergeManager.Instance.cs_SelectPanel.cs_Card2 != null)
		{
			cs_InfoLabel.alpha = 1f;
		}
		else
		{
			cs_InfoLabel.alpha = 0f;
		}

    }
}
