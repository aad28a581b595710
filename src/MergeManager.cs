using UnityEngine; 
using System.Collections.Generic; 
using System.Collections;

/// <summary>
/// Drives the card merge scene: picking father, mother and material cards, rolling the merge and
/// saving the result.
/// </summary>
public class MergeManager : MonoBehaviour
{
	// Variables to use Singleton
	private static MergeManager cs_Manager;
	// Main Panel for Card
	[HideInInspector]
	public NGUIMerge_CardPanel cs_CardPanel;
	// Main Panel for Select
	[HideInInspector]
	public NGUIMerge_SelectPanel cs_SelectPanel;
	// Main Panel for Merge
	[HideInInspector]
	public NGUIMerge_MergePanel	cs_MergePanel;
	// Main Panel for Scene loading
	private NGUILoad_SceneLoad cs_SceneLoad;
	// Info about Selected Card
	private int	i_selectedCardCnt;

	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <value>The instance.</value>
	public static MergeManager Instance
	{
		get
		{
			if (cs_Manager == null)
			{
				cs_Manager = FindObjectOfType(typeof(MergeManager)) as MergeManager;
				
				if (cs_Manager == null)
				{
					cs_Manager = new GameObject("mergeManager").AddComponent<MergeManager>();
				}
			}
			
			return cs_Manager;
		}
	}
	
	/// <summary>
	/// MonoBehaviour Function
	/// </summary>
	void Awake()
	{
		// Init Panel
		cs_CardPanel	= GameObject.Find("card_Panel").GetComponent<NGUIMerge_CardPanel>();
		// Panels are looked up by name in Awake, so they exist before any Start or button handler
		// uses them.
		cs_SelectPanel 	= GameObject.Find("select_Panel").GetComponent<NGUIMerge_SelectPanel>();
		cs_MergePanel 	= GameObject.Find("merge_Panel").GetComponent<NGUIMerge_MergePanel>();
	}

	/// <summary>
	/// MonoBehaviour Function
	/// </summary>
	void Start()
	{
		// Init sceneLoad panel
		cs_SceneLoad = Util.CreateNGUI.CS_SceneLoad(GameObject.Find("sceneLoad_Panel"));

		// Play BGM for this Scene
		AudioManager.Instance.V_PlayGameBGM(Lib.Aud.s_arcadeFunk);

		// If first play
		if (TitleManager.b_firstPlay)
		{
			// Show Guide
			V_TutorialPopUp(true);
		}
	}

	/// <summary>
	/// MonoBehaviour Function
	/// </summary>
	void Update()
	{
		// If touch Backbutton Key
		if (TitleManager.b_firstPlay == false && Input.GetKeyUp(KeyCode.Escape))
		{
			// If Description Panel is exist, turn it off
			GameObject 	go_PopUp = GameObject.Find("popUp_Description(Clone)");
			if(go_PopUp != null)
			{
				go_PopUp.GetComponent<NGUIPopUp_Description>().OnClick();
				return;
			}

			// If CardInfo Info Panel is exist, turn it off
			go_PopUp = GameObject.Find("popUp_CardInfo(Clone)");
			// Only one of CardInfo, Info or merge effect is closed per press, in that order, and
			// the scene is left only when none is open.
			if(go_PopUp != null)
			{
				go_PopUp.GetComponent<NGUIPopUp_CardInfo>().OnClick();
			}
			else
			{
				// If Info Panel is exist, turn it off
				go_PopUp = GameObject.Find("popUp_Info(Clone)");
				if(go_PopUp != null)
				{
					go_PopUp.GetComponent<NGUIPopUp_Info>().V_Button((int)CONSTANTS.BOOL.NO);
				}
				else
				{
					// If MergeCard effect Panel is exist, turn it off
					go_PopUp = GameObject.Find("effect_MergeCard(Clone)");
					if(go_PopUp != null)
					{
						go_PopUp.GetComponent<NGUIMerge_Effect>().V_OKButton();
					}
					else
					{
						// End this scene
						V_BackButton();
					}
				}
			}
		}
	}

	/// <summary>
	/// Function to Associate which Card is selected
	/// </summary>
	/// <param name="cs_TargetCard">Target card.</param>
	public void V_CardButton(Snake_Card cs_TargetCard)
	{
		// Reset each call because the count is rebuilt from the select panel slots, not tracked
		// incrementally.
		i_selectedCardCnt = 0;
		// Count Selected Card
		if (cs_SelectPanel.cs_Card1 != null)
		{
			i_selectedCardCnt++;
		}
		if (cs_SelectPanel.cs_Card2 != null)
		{
			i_selectedCardCnt++;
		}
		// Empty material slots are null and are skipped, so only filled slots count.
		foreach (Snake_Card cs_Card in cs_SelectPanel.cs_MaterialCardArray)
		{
			if (cs_Card != null)
			{
				i_selectedCardCnt++;
			}
		}
		// If Success percent is not 100 and Remain card is more than 1
		if ((int)cs_MergePanel.i_mergePercent < 100 && cs_CardPanel.cs_NGUICardArray.Length - i_selectedCardCnt > 1)
		{
			// Play Click SFX
			AudioManager.Instance.V_PlayClip((int)CONSTANTS.SFX_EXIST.CLICK2, Lib.Aud.f_cardShuffle);

			// Call Function
			cs_SelectPanel.V_AssociateCard(cs_TargetCard);
	
			// Find Result
			cs_MergePanel.V_ShowResult();
			// Refresh Card
			cs_CardPanel.V_ShowCard();
		}
		else if (cs_MergePanel.i_mergePercent == 100) // Can't choose any more
		{
			// Reached when the percent is already 100; adding more material cannot raise it
			// further.
			Util.CreateNGUI.CS_InfoPopUp(GameObject.Find("popUp_Panel"), 
			                             (int)CONSTANTS.LANGUAGE.CAN_WORK_LEVU3_CAN_NOT_ADD, null);
		}
		else if (cs_CardPanel.cs_NGUICardArray.Length - i_selectedCardCnt <= 1) // Least Card Remain
		{
			Util.CreateNGUI.CS_InfoPopUp(GameObject.Find("popUp_Panel"), 
			                             (int)CONSTANTS.LANGUAGE.AT_LEAST_REMAIN_ONE, null);
		}

		// If success percent is 100 and Guide mode
		if (cs_MergePanel.i_mergePercent == 100 && TitleManager.b_firstPlay)
		{
			// Guide result of Merging
			Util.CreateNGUI.CS_TutorialPopUp(GameObject.Find("popUp_Panel"));
		}
	}

	/// <summary>
	/// Functions to Un-Associate which Card is selected
	/// </summary>
	/// <param name="cs_TargetCard">Target card.</param>
	public void V_SelectCardButton(Snake_Card cs_TargetCard)
	{
		// Play Click SFX
		AudioManager.Instance.V_PlayClip((int)CONSTANTS.SFX_EXIST.CLICK2, Lib.Aud.f_cardShuffle);

		// Call Function
		cs_SelectPanel.V_DissociateCard(cs_TargetCard);
		
		// Find Result
		cs_MergePanel.V_ShowResult();
		// Refresh Card
		cs_CardPanel.V_ShowCard();
	}

	/// <summary>
	/// Function to set Card Level Filter
	/// </summary>
	/// <param name="i_cardLevel">I_card level.</param>
	public void V_WantedCardLevelButton(int i_cardLevel)
	{
		// Set Filter
		cs_CardPanel.i_wantedCardLevel = i_cardLevel;

		// Refresh Card
		cs_CardPanel.V_ShowCard();
	}

	/// <summary>
	/// Function to Check Merge condition
	/// </summary>
	public void V_MergeButton()
	{
		// If Father Yaya card and Mother Yaya card are associated
		if (cs_SelectPanel.cs_Card1 != null && cs_SelectPanel.cs_Card2 != null)
		{
			// V_Merge is not run directly; the popup's confirm button calls it by name, so
			// renaming that method breaks the confirm.
			EventDelegate		cs_EventDelegate = new EventDelegate (this, "V_Merge");
			Util.CreateNGUI.CS_InfoPopUp(GameObject.Find("popUp_Panel"), 
			                             (int)CONSTANTS.LANGUAGE.IS_IT_WORKABLE, cs_EventDelegate);
		}
	}

	/// <summary>
	/// Functions to Merge Selected Card
	/// </summary>
	void V_Merge()
	{
		// If Father Yaya card and Mother Yaya card are associated
		if (cs_SelectPanel.cs_Card1 != null && cs_SelectPanel.cs_Card2 != null)
		{
			// Father and mother are copied here because V_ResetAllPanels later empties the select
			// panel slots.
			Snake_Card[] 			cs_SelectedCardArray	= new Snake_Card[2]
			{	cs_SelectPanel.cs_Card1, cs_SelectPanel.cs_Card2	};
			int						i_percent				= cs_MergePanel.i_mergePercent;
			// Range(0, 100) yields 0 to 99, so the check below succeeds for exactly i_percent of
			// the values; 100 percent always succeeds and 0 never does.
			int						i_randomNumber			= Random.Range(0, 100);
			
			// Remove from My list
			foreach (Snake_Card cs_Card in cs_SelectPanel.cs_MaterialCardArray)
			{
				if (cs_Card != null)
				{
					// Every material and both parents are removed before the roll, so they are
					// used up whether the merge succeeds or fails.
					DataManager.CS_SavedCardList.Remove(cs_Card);
				}
			}
			DataManager.CS_SavedCardList.Remove(cs_SelectedCardArray[0]);
			DataManager.CS_SavedCardList.Remove(cs_SelectedCardArray[1]);
			
			// If success
			if (i_randomNumber < i_percent)
			{
				// Get Result
				Snake_Card 	cs_ResultCard		= Util.Card.CS_CardMerge(cs_SelectedCardArray[0], cs_SelectedCardArray[1]);
				// Save my list
				DataManager.CS_SavedCardList.Add(cs_ResultCard);
				// On Screen Result
				Util.CreateNGUI.CS_MergeResult(GameObject.Find("effect_Panel"), cs_SelectedCardArray, cs_ResultCard);
				
				// Achievements Count
				V_AchievementsCount(cs_ResultCard, cs_SelectedCardArray[0], cs_SelectedCardArray[1], i_percent);
			}
			else
			{
				// On Screen Result
				Util.CreateNGUI.CS_MergeResult(GameObject.Find("effect_Panel"), cs_SelectedCardArray, null);
				// Achievements Count
				V_AchievementsCount(null, cs_SelectedCardArray[0], cs_SelectedCardArray[1], i_percent);
			}

			// Set Backup list
			DataManager.V_SaveCardList(this.name);
			// Both saves run after the list has changed, so both stores get the post-merge list.
			DataManager.V_SaveSecCardList();
			
			// Refresh Panels
			V_ResetAllPanels();
		}
	}

	/// <summary>
	/// Functions to turn off this scene
	/// </summary>
	public void V_BackButton()
	{
		// Go to Title Scene With Black
		cs_SceneLoad.V_LoadWithBlack(Lib.Scn.i_00Title);
	}

	/// <summary>
	/// Function to Reset All Panels
	/// </summary>
	public void V_ResetAllPanels()
	{
		// Called after every merge so no card that was just removed stays shown as selected.
		cs_SelectPanel.V_EmptyAllCards();
		cs_MergePanel.V_ResetResult();
		cs_CardPanel.V_ResetGrid();
	}

	/// <summary>
	/// Functions to Manage Achievements.
	/// </summary>
	/// <param name="cs_Result">Cs_ result.</param>
	/// <param name="cs_Father">Cs_ father.</param>
	/// <param name="cs_Mother">Cs_ mother.</param>
	/// <param name="i_percent">I_percent.</param>
	void V_AchievementsCount(Snake_Card cs_Result, Snake_Card cs_Father, Snake_Card cs_Mother, int i_percent)
	{
		// If merge result exist
		if (cs_Result != null)
		{
			// Level 1 merge result
			if (cs_Result.i_cardInfoArray[(int)CONSTANTS.CARD.GRADE] == (int)CONSTANTS.CARD_BASIC.LEVU1)
			{
				// Only the first matching grade counts; results of other grades add nothing here.
				Util.Achievements.I_AddCnt(Lib.Pref.s_level1CardCnt);
			}
			// Level 2 merge result
			else if (cs_Result.i_cardInfoArray[(int)CONSTANTS.CARD.GRADE] == (int)CONSTANTS.CARD_BASIC.LEVU2)
			{
				Util.Achievements.I_AddCnt(Lib.Pref.s_level2CardCnt);
			}
			// Level 3 merge result
			else if (cs_Result.i_cardInfoArray[(int)CONSTANTS.CARD.GRADE] == (int)CONSTANTS.CARD_BASIC.LEVU3)
			{
				Util.Achievements.I_AddCnt(Lib.Pref.s_level3CardCnt);
			}
			// Level 4 merge result
			else if (cs_Result.i_cardInfoArray[(int)CONSTANTS.CARD.GRADE] == (int)CONSTANTS.CARD_BASIC.LEVU4)
			{
				Util.Achievements.I_AddCnt(Lib.Pref.s_level4CardCnt);
			}
		}

		// Level 1 material
		if (cs_Father.i_cardInfoArray[(int)CONSTANTS.CARD.GRADE] == (int)CONSTANTS.CARD_BASIC.LEVU1 &&
		    cs_Mother.i_cardInfoArray[(int)CONSTANTS.CARD.GRADE] == (int)CONSTANTS.CARD_BASIC.LEVU1)
		{
			// Material counts need both parents of the same grade; mixed-grade merges add nothing
			// to this group.
			Util.Achievements.I_AddCnt(Lib.Pref.s_level1MergeCnt);
		}
		// Level 2 material
		else if (cs_Father.i_cardInfoArray[(int)CONSTANTS.CARD.GRADE] == (int)CONSTANTS.CARD_BASIC.LEVU2 &&
		    cs_Mother.i_cardInfoArray[(int)CONSTANTS.CARD.GRADE] == (int)CONSTANTS.CARD_BASIC.LEVU2)
		{
			Util.Achievements.I_AddCnt(Lib.Pref.s_level2MergeCnt);
		}
		// Level 3 material
		else if (cs_Father.i_cardInfoArray[(int)CONSTANTS.CARD.GRADE] == (int)CONSTANTS.CARD_BASIC.LEVU3 &&
		    cs_Mother.i_cardInfoArray[(int)CONSTANTS.CARD.GRADE] == (int)CONSTANTS.CARD_BASIC.LEVU3)
		{
			Util.Achievements.I_AddCnt(Lib.Pref.s_level3MergeCnt);
		}
		// Level 4 material
		else if (cs_Father.i_cardInfoArray[(int)CONSTANTS.CARD.GRADE] == (int)CONSTANTS.CARD_BASIC.LEVU4 &&
		    cs_Mother.i_cardInfoArray[(int)CONSTANTS.CARD.GRADE] == (int)CONSTANTS.CARD_BASIC.LEVU4)
		{
			Util.Achievements.I_AddCnt(Lib.Pref.s_level4MergeCnt);
		}

		// Use Lv3 to Hard Merge
		if (i_percent == 20 && 
		    cs_Father.i_cardInfoArray[(int)CONSTANTS.CARD.GRADE] == (int)CONSTANTS.CARD_BASIC.LEVU3 &&
		    cs_Mother.i_cardInfoArray[(int)CONSTANTS.CARD.GRADE] == (int)CONSTANTS.CARD_BASIC.LEVU3)
		{
			// The 20 percent Level 3 merge adds to both this counter and 20PerMergeCnt below.
			Util.Achievements.I_AddCnt(Lib.Pref.s_20PerLevel3MergeCnt);
		}

		// Success by percent
		if (i_percent == 100)
		{
			// Only the exact values 100, 50 and 20 are counted; any other percent adds nothing
			// here.
			Util.Achievements.I_AddCnt(Lib.Pref.s_100PerMergeCnt);
		}
		else if (i_percent == 50)
		{
			Util.Achievements.I_AddCnt(Lib.Pref.s_50PerMergeCnt);
		}
		else if (i_percent == 20)
		{
			Util.Achievements.I_AddCnt(Lib.Pref.s_20PerMergeCnt);
		}
	}

	/// <summary>
	/// Shows the tutorial pop up.
	/// </summary>
	/// <param name="b_isStart">If set to <c>true</c> is start.</param>
	public void V_TutorialPopUp(bool b_isStart)
	{
		// Run as a coroutine so the follow-up tutorial waits for the info popup to close without
		// blocking the frame.
		StartCoroutine(IE_TutorialPopUp(b_isStart));
	}
	
	/// <summary>
	/// Coroutine for ShowTutorialPopUp function
	/// </summary>
	/// <param name="b_isStart">If set to <c>true</c> isStart</param>
	IEnumerator IE_TutorialPopUp(bool b_isStart)
	{
		// Init Info PopUp
		NGUIPopUp_Info	cs_Info;
		// If it is guide mode
		if (b_isStart)
		{
			cs_Info = Util.CreateNGUI.CS_InfoPopUp(GameObject.Find("popUp_Panel"), 
			                                       (int)CONSTANTS.LANGUAGE.GUIDE_MERGE_YAYA_CARD, null);
		}
		else // After Guide mode
		{
			cs_Info = Util.CreateNGUI.CS_InfoPopUp(GameObject.Find("popUp_Panel"), 
			                                       (int)CONSTANTS.LANGUAGE.GUIDE_WANT_MORE_INFO, null);
		}
		
		// Waits one frame before polling, so the new popup has a frame to set b_isActive.
		yield return 0;
		
		// Check, is Info popup alive?
		yield return new WaitWhile
		(
			() => 
			{
				// Polled every frame until the popup clears it; the tutorial popup opens only
				// after that.
				return cs_Info.b_isActive;
			}
		);
		
		// Guide result of Merging
		Util.CreateNGUI.CS_TutorialPopUp(GameObject.Find("popUp_Panel"));
	}
}
