/*
 * Builds the game's NGUI widgets and pop-ups from prefabs loaded with Resources.Load at the paths
 * held in Lib.Dir. Each factory loads its prefab, lets NGUITools.AddChild instantiate it as a
 * child of the given parent, fetches the script on the new root, copies the caller's values into
 * that script and returns it. Values are written after instantiation, so the widget scripts' Awake
 * has already run without them, while Start, which Unity calls later, sees them. The card pack and
 * product pop-ups also build a second prefab inside the first and copy its fields from a source
 * button.
 */
using UnityEngine;
using Lib;

namespace Util
{
	/// <summary>
	/// Holds no state; each call creates a new object, so calling a factory twice puts two copies
	/// of the widget under the parent unless the caller removes the first.
	/// </summary>
	public static class CreateNGUI
	{
		#region NGUI Widget
		// Scene Load
		public static NGUILoad_SceneLoad CS_SceneLoad(GameObject go_Parent)
		{
			// Resources.Load returns null when no asset exists at the path, and GetComponent
			// returns null when the prefab lacks the script, so the prefab at Dir.s_NGUISceneLoad
			// has to carry NGUILoad_SceneLoad for the returned reference to be usable.
			GameObject				go_SceneLoad	= NGUITools.AddChild(go_Parent, (GameObject) Resources.Load(Dir.s_NGUISceneLoad));
			NGUILoad_SceneLoad		cs_SceneLoad	= go_SceneLoad.GetComponent<NGUILoad_SceneLoad>();
			return cs_SceneLoad;
		}
		#endregion
		#region NGUI PopUps

		// Tutorial PopUp
		public static NGUIPopUp_Tutorial CS_TutorialPopUp(GameObject go_Parent)
		{
			GameObject				go_Tutorial		= NGUITools.AddChild(go_Parent, (GameObject) Resources.Load(Dir.s_NGUITutorialPopUp));
			NGUIPopUp_Tutorial		cs_Tutorial		= go_Tutorial.GetComponent<NGUIPopUp_Tutorial>();
			return cs_Tutorial;
		}

		// Info PopUp
		public static NGUIPopUp_Info CS_InfoPopUp(GameObject go_Parent, int i_textNo, EventDelegate ed_Event)
		{
			GameObject				go_Info			= NGUITools.AddChild(go_Parent, (GameObject) Resources.Load(Dir.s_NGUIInfoPopUp));
			NGUIPopUp_Info			cs_Info			= go_Info.GetComponent<NGUIPopUp_Info>();
			// The text number and the event delegate go through the pop-up's own setup method
			// instead of being written as fields, so whatever that method does with them has
			// happened before the caller receives the reference.
			cs_Info.V_SetPopUp(i_textNo, ed_Event);
			return cs_Info;
		}

		// Description
		public static NGUIPopUp_Description CS_Description(GameObject go_Parent, bool b_isAutoDestruct)
		{
			GameObject				go_Description	= NGUITools.AddChild(go_Parent, (GameObject) Resources.Load(Dir.s_NGUIDescription));
			NGUIPopUp_Description	cs_Description	= go_Description.GetComponent<NGUIPopUp_Description>();
			// Only the flag is stored here; acting on it is left to NGUIPopUp_Description.
			cs_Description.b_isAutoDestruct			= b_isAutoDestruct;
			return cs_Description;
		}

		// Card Info PopUp
		public static NGUIPopUp_CardInfo CS_CardInfoPopUp(GameObject go_Parent, Snake_Card cs_Card)
		{
			GameObject				go_CardInfo		= NGUITools.AddChild(go_Parent, (GameObject) Resources.Load(Dir.s_NGUICardInfoPopUp));
			NGUIPopUp_CardInfo		cs_CardInfo		= go_CardInfo.GetComponent<NGUIPopUp_CardInfo>();
			cs_CardInfo.cs_Card						= cs_Card;
			return cs_CardInfo;
		}
		#endregion

		#region NGUI Indicator

		// Indicator
		public static NGUIPlay_Indicator CS_Indicator(GameObject go_Parent, Event_General cs_Target)
		{
			GameObject				go_Indicator	= NGUITools.AddChild(go_Parent, (GameObject) Resources.Load(Dir.s_NGUIIndicator));
			NGUIPlay_Indicator		cs_Indicator	= go_Indicator.GetComponent<NGUIPlay_Indicator>();	
			// The indicator is tied to one event object here, while go_Parent only decides where
			// the indicator sits in the UI hierarchy.
			cs_Indicator.cs_Event					= cs_Target;
			return cs_Indicator;
		}
		#endregion

		#region PopUps

		// Guide PopUp
		public static NGUIPlay_PopUp_Guide CS_GuidePopUp(GameObject go_Parent)
		{
			GameObject				go_Guide		= NGUITools.AddChild(go_Parent, (GameObject) Resources.Load(Dir.s_NGUIGuide));
			NGUIPlay_PopUp_Guide	cs_Guide 		= go_Guide.GetComponent<NGUIPlay_PopUp_Guide>();
			return cs_Guide;
		}

		// Pause PopUp
		public static NGUIPlay_Pause CS_PausePopUp(GameObject go_Parent, bool b_fadeEffect)
		{
			GameObject				go_Pause		= NGUITools.AddChild(go_Parent, (GameObject) Resources.Load(Dir.s_NGUIPause));
			NGUIPlay_Pause			cs_PausePopUp 	= go_Pause.GetComponent<NGUIPlay_Pause>();
			cs_PausePopUp.b_fadeEffect				= b_fadeEffect;
			return cs_PausePopUp;
		}

		// GameOver PopUp
		public static NGUIPlay_GameOver CS_GameOver(GameObject go_Parent, int i_score, int i_coin, float f_playTime)
		{
			GameObject				go_GameOver		= NGUITools.AddChild(go_Parent, (GameObject) Resources.Load(Dir.s_NGUIGameOver));
			NGUIPlay_GameOver		cs_GameOver 	= go_GameOver.GetComponent<NGUIPlay_GameOver>();
			// Score, coin and play time are value types copied at creation, so later changes in
			// the caller's variables do not reach the pop-up.
			cs_GameOver.i_score						= i_score;
			cs_GameOver.i_coin						= i_coin;
			cs_GameOver.f_playTime					= f_playTime;
			return cs_GameOver;
		}
		#endregion

		#region Card NGUI
		// Select Card
		public static NGUI_Card CS_SelectCard(GameObject go_Parent, Snake_Card cs_Card)
		{
			GameObject				go_SelectCard	= NGUITools.AddChild(go_Parent, (GameObject) Resources.Load(Dir.s_NGUICard));		
			// Select cards use 0.7 and merge cards 0.6 from the same Dir.s_NGUICard prefab; the
			// Vector2 converts to a Vector3, so x and y become 0.7 and z becomes 0.
			go_SelectCard.transform.localScale		= new Vector2(0.7f, 0.7f);
			// The role script is added at runtime, which lets one card prefab serve both the
			// select and merge screens; Unity runs the added script's Awake inside AddComponent,
			// before CS_Card is assigned below.
			go_SelectCard.AddComponent<NGUISelect_Card>();
			NGUI_Card				cs_NGUICard		= go_SelectCard.GetComponent<NGUI_Card>();
			cs_NGUICard.CS_Card						= cs_Card;
			return cs_NGUICard;
		}
		#endregion
		#region Card Pack NGUI
		// Card Pack PopUp
		public static NGUICard_PopUp_CardPack CS_CardPackPopUp(GameObject go_Parent, NGUICard_CardPackButton cs_CardPackButton)
		{
			GameObject				go_CardPackPopUp= NGUITools.AddChild(go_Parent, (GameObject) Resources.Load(Dir.s_NGUICardPackPopUp));
			NGUICard_PopUp_CardPack	cs_CardPackPU	= go_CardPackPopUp.GetComponent<NGUICard_PopUp_CardPack>();
			
			// Create CardPack
			GameObject				go_CardPack		= NGUITools.AddChild(go_CardPackPopUp, 
				(GameObject) Resources.Load(Dir.s_NGUICardPack));
			// The pack is a child of the pop-up, not of go_Parent, and sits 100 units above the
			// pop-up's centre; since the pop-up's script is what gets returned, callers reach the
			// pack only through the hierarchy.
			go_CardPack.transform.localPosition	   	= new Vector2(0, 100);
			NGUICard_CardPackButton		cs_CardPack	= go_CardPack.GetComponent<NGUICard_CardPackButton>();
			// Price, card level, card amount, pack number and description number are copied from
			// the pressed button, so the displayed pack is a separate object with the same
			// settings and the source button is left as it was.
			cs_CardPack.i_price						= cs_CardPackButton.i_price;
			cs_CardPack.i_cardLevel					= cs_CardPackButton.i_cardLevel;
			cs_CardPack.i_cardAmount				= cs_CardPackButton.i_cardAmount;
			cs_CardPack.i_packNo					= cs_CardPackButton.i_packNo;
			cs_CardPack.i_descriptionNo				= cs_CardPackButton.i_descriptionNo;
			
			return cs_CardPackPU;
		}

		// Card Effect
		public static NGUICard_Effect CS_CardEffet(GameObject go_Parent, Snake_Card[] cs_CardArray)
		{
			// 한 장
			if(cs_CardArray.Length == 1)
			{
				// Reached only when the array holds exactly one card; a null array throws on the
				// Length check before any prefab is loaded.
				GameObject				go_SingleEffect		= NGUITools.AddChild(go_Parent, (GameObject) Resources.Load(Dir.s_NGUISingleCardEffect));
				NGUICard_Effect			cs_SingleEff		= go_SingleEffect.GetComponent<NGUICard_Effect>();
				cs_SingleEff.cs_CardArray					= cs_CardArray;
				return cs_SingleEff;
			}
			// 여러장
			else
			{
				// Any length other than 1 lands here, so opening a five-card pack uses the
				// multiple-card effect, and an empty array would as well.
				GameObject				go_MultiEffect		= NGUITools.AddChild(go_Parent, (GameObject) Resources.Load(Dir.s_NGUIMultipleCardEffect));
				NGUICard_Effect			cs_MultiEff			= go_MultiEffect.GetComponent<NGUICard_Effect>();
				// Both branches store the caller's array reference, not a copy, so the effect sees
				// any later changes to its elements.
				cs_MultiEff.cs_CardArray					= cs_CardArray;
				return cs_MultiEff;
			}
		}
		#endregion

		#region Merge NGUI
		// Merge Card
		public static NGUI_Card CS_MergeCard(GameObject go_Parent, Snake_Card cs_Card)
		{
			GameObject				go_MergeCard	= NGUITools.AddChild(go_Parent, (GameObject) Resources.Load(Dir.s_NGUICard));		
			go_MergeCard.transform.localScale		= new Vector2(0.6f, 0.6f);
			go_MergeCard.AddComponent<NGUIMerge_Card>();
			NGUI_Card				cs_NGUICard		= go_MergeCard.GetComponent<NGUI_Card>();
			cs_NGUICard.CS_Card						= cs_Card;
			return cs_NGUICard;
		}

		// Merge Result
		public static NGUIMerge_Effect CS_MergeResult(GameObject go_Parent, Snake_Card[] cs_CardArray, Snake_Card cs_ResultCard)
		{
			GameObject				go_MergeEffect	= NGUITools.AddChild(go_Parent, (GameObject) Resources.Load(Dir.s_NGUIMergeCardEffect));
			NGUIMerge_Effect		cs_MergeEffect	= go_MergeEffect.GetComponent<NGUIMerge_Effect>();
			cs_MergeEffect.cs_CardArray				= cs_CardArray;
			cs_MergeEffect.cs_ResultCard			= cs_ResultCard;
			return cs_MergeEffect;
		}
		#endregion

		#region Store Product Pack
		// Product Pack PopUp
		public static NGUIStore_PopUp_ProductPack CS_ProductPopUp(GameObject go_Parent, NGUIStore_ProductButton cs_ProductButton)
		{
			GameObject				go_ProductPopUp= NGUITools.AddChild(go_Parent, (GameObject) Resources.Load(Dir.s_NGUIProductPopUp));
			NGUIStore_PopUp_ProductPack	cs_ProductPopUp	= go_ProductPopUp.GetComponent<NGUIStore_PopUp_ProductPack>();
			
			// Create Product Pack
			GameObject				go_ProductPack		= NGUITools.AddChild(go_ProductPopUp, 
				(GameObject) Resources.Load(Dir.s_NGUIProductPack));
			// Same layout as the card pack pop-up: the product pack is placed 100 units up inside
			// the pop-up, and its price, coin amount, extra amount and pack number come from the
			// button that opened it.
			go_ProductPack.transform.localPosition	   	= new Vector2(0, 100);
			NGUIStore_ProductButton		cs_PackButton	= go_ProductPack.GetComponent<NGUIStore_ProductButton>();
			cs_PackButton.f_price					= cs_ProductButton.f_price;		
			cs_PackButton.i_coinAmount				= cs_ProductButton.i_coinAmount;
			cs_PackButton.i_extraAmount				= cs_ProductButton.i_extraAmount;
			cs_PackButton.i_packNo					= cs_ProductButton.i_packNo;
			
			return cs_ProductPopUp;
		}

		// Reward PopUp
		public static NGUIPopUp_Reward CS_RewardPopUp(GameObject go_Parent, int i_textNo, int i_rewardAmount)
		{
			GameObject				go_RewardPopUp	= NGUITools.AddChild(go_Parent, (GameObject) Resources.Load(Dir.s_NGUIRewardPopUp));
			NGUIPopUp_Reward		cs_Reward		= go_RewardPopUp.GetComponent<NGUIPopUp_Reward>();
			// The text number and reward amount are handed over right after creation, so the
			// pop-up is filled in before the caller gets it back.
			cs_Reward.V_SetText(i_textNo, i_rewardAmount);
			return cs_Reward;
		}
		#endregion
	}
}
