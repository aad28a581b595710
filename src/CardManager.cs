/*
 * Runs the card-pack scene as a singleton: it checks the coin balance before offering a pack,
 * draws random cards when a purchase is confirmed, saves them through DataManager, plays the
 * reveal effect and increments achievement counters. V_CardPackButton stores the chosen pack in
 * cs_SelectedCardPack, and V_Repick, V_PickConfirmed and V_PickConfirmedForTutorial all read that
 * field, so it must be set first. Each frame, Update refreshes the coin label when
 * b_currencyChanged is set, and turns the Escape key into closing the frontmost pop-up or
 * returning to the title scene.
 */
using UnityEngine;
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Runtime.Serialization.Formatters.Binary;
using Soomla.Store;
using Lib;

public class CardManager: MonoBehaviour
{
	private static CardManager cs_Manager;
	public static bool b_currencyChanged;
	
	[HideInInspector]
	public NGUICard_CardPackButton cs_SelectedCardPack;
	private NGUICard_CoinCntLabel cs_CoinLabel;
	private NGUICard_Effect cs_CardEffect;
	private NGUILoad_SceneLoad cs_SceneLoad;

	/// <summary>
	/// Returns the scene's CardManager. It searches the scene on first use and, if none is found,
	/// creates an empty GameObject named cardManager and attaches one, caching the result in
	/// cs_Manager.
	/// </summary>
	public static CardManager Instance
	{
		get
		{
			if(cs_Manager == null)
			{
				cs_Manager = FindObjectOfType(typeof(CardManager)) as CardManager;
		
				if (cs_Manager == null)
				{
					GameObject go = new GameObject();
				 	go.name = "cardManager";
				 	cs_Manager = go.AddComponent<CardManager>();
				}
			}
		
			return cs_Manager;
		}
	}
	
	void Awake()
	{
		// Found by object name, so the scene must contain an object called coinInfo_Label that
		// carries NGUICard_CoinCntLabel before Update can refresh the coin count.
		cs_CoinLabel = GameObject.Find("coinInfo_Label").GetComponent<NGUICard_CoinCntLabel>();
	}
	
	void Start()
	{
		cs_SceneLoad = Util.CreateNGUI.CS_SceneLoad(GameObject.Find("sceneLoad_Panel"));
		
		AudioManager.Instance.V_PlayGameBGM(Aud.s_arcadeFunk);
		
		// On a first play the tutorial pop-up opens, and Update ignores Escape for as long as
		// TitleManager.b_firstPlay stays true.
		if(TitleManager.b_firstPlay)
			Util.CreateNGUI.CS_TutorialPopUp(GameObject.Find("popUp_Panel"));
	}
	
	void Update()
	{
		if(b_currencyChanged)
		{
			// The flag is cleared before the refresh, so several currency changes within one frame
			// produce a single label update.
			b_currencyChanged = false;
			cs_CoinLabel.V_UpdateCoin();
		}
		
		if(!TitleManager.b_firstPlay && Input.GetKeyUp(KeyCode.Escape))
		{
			// Each key release closes one thing only, checked in this fixed order: description,
			// card info, info, card-pack confirmation, then the single and multiple pack reveal
			// effects. Every branch returns, and the scene goes back to the title only when none
			// of those clones is open.
			GameObject go_PopUp;
			
			go_PopUp = GameObject.Find("popUp_Description(Clone)");
			if(go_PopUp != null)
			{
				go_PopUp.GetComponent<NGUIPopUp_Description>().OnClick();
				return;
			}
			go_PopUp = GameObject.Find("popUp_CardInfo(Clone)");
			if(go_PopUp != null)
			{
				go_PopUp.GetComponent<NGUIPopUp_CardInfo>().OnClick();
				return;
			}
			go_PopUp = GameObject.Find("popUp_Info(Clone)");
			if(go_PopUp != null)
			{
				go_PopUp.GetComponent<NGUIPopUp_Info>().V_Button(0);
				return;
			}
			go_PopUp = GameObject.Find("popUp_CardPack(Clone)");
			if(go_PopUp != null)
			{
				go_PopUp.GetComponent<NGUICard_PopUp_CardPack>().V_NoButton();
				return;
			}
			go_PopUp = GameObject.Find("effect_SingleCardPack(Clone)");
			if(go_PopUp != null)
			{
				go_PopUp.GetComponent<NGUICard_Effect>().V_OKButton();
				return;
			}
			go_PopUp = GameObject.Find("effect_MultipleCardPack(Clone)");
			if(go_PopUp != null)
			{
				go_PopUp.GetComponent<NGUICard_Effect>().V_OKButton();
				return;
			}

			V_BackButton();
		}
	}
	
	public void V_CardPackButton(NGUICard_CardPackButton cs_CardPackButton)
	{
		AudioManager.Instance.V_PlayClip(Aud.i_button, Aud.f_button);
		
		// Remembered for V_Repick and the confirmation methods, which read the pack's price, card
		// amount and level from it.
		cs_SelectedCardPack = cs_CardPackButton;
		
		// The purchase pop-up opens only when the balance covers the price, so 300 coins against a
		// price of 300 passes. Otherwise an info pop-up offers a route to the store through
		// V_ToStore.
		if(StoreInventory.GetItemBalance("currency_coin") >= cs_SelectedCardPack.i_price)
			Util.CreateNGUI.CS_CardPackPopUp(GameObject.Find("popUp_Panel"), cs_SelectedCardPack);
		else
		{
			EventDelegate cs_DelegateToStore = new EventDelegate(this, "V_ToStore");
			Util.CreateNGUI.CS_InfoPopUp(GameObject.Find("popUp_Panel"), 50006, cs_DelegateToStore);
		}
	}
	
	/// <summary>
	/// Runs the same balance check as V_CardPackButton, without the click sound, and reuses the
	/// pack already stored in cs_SelectedCardPack.
	/// </summary>
	public void V_Repick()
	{	
		if(StoreInventory.GetItemBalance("currency_coin") >= cs_SelectedCardPack.i_price)
			Util.CreateNGUI.CS_CardPackPopUp(GameObject.Find("popUp_Panel"), cs_SelectedCardPack);
		else
		{
			EventDelegate cs_DelegateToStore = new EventDelegate(this, "V_ToStore");
			Util.CreateNGUI.CS_InfoPopUp(GameObject.Find("popUp_Panel"), 50006, cs_DelegateToStore);
		}
	}
	
	/// <summary>
	/// Reached only through the EventDelegate that names it as a string, so renaming it breaks the
	/// store button on the info pop-up.
	/// </summary>
	private void V_ToStore()
	{
		cs_SceneLoad.V_LoadWithBlack(Lib.Scn.i_05Store);
	}
	
	public void V_PickConfirmed()
	{
		// The balance is checked again here, and nothing happens when it falls short.
		if(StoreInventory.GetItemBalance("currency_coin") >= cs_SelectedCardPack.i_price)
		{		
			StoreInventory.TakeItem("currency_coin", cs_SelectedCardPack.i_price);
			
			Snake_Card[] cs_CardArray = new Snake_Card[cs_SelectedCardPack.i_cardAmount];
			for(int i = 0; i < cs_SelectedCardPack.i_cardAmount; i++)
			{
				// Each card independently has a 10% chance of being one level above the pack's
				// level, so a level 1 pack of 5 cards yields on average 0.5 level 2 cards.
				if(UnityEngine.Random.Range(0f, 1f) < 0.1f)
					cs_CardArray[i] = Util.Card.CS_NewCard(cs_SelectedCardPack.i_cardLevel + 1);
				else
					cs_CardArray[i] = Util.Card.CS_NewCard(cs_SelectedCardPack.i_cardLevel);
				
				// Cards are appended to the shared saved list one at a time, then the main and
				// secondary files are written; the backup file is not touched here.
				DataManager.CS_SavedCardList.Add(cs_CardArray[i]);
			}
			DataManager.V_SaveCardList(name);
			DataManager.V_SaveSecCardList();
			
			// The reveal effect is created on the first purchase and afterwards reused by swapping
			// in the new card array and calling V_Retry.
			if(cs_CardEffect == null)
				cs_CardEffect = Util.CreateNGUI.CS_CardEffet(GameObject.Find("effect_Panel"), cs_CardArray);
			else
			{
				cs_CardEffect.cs_CardArray = cs_CardArray;
				cs_CardEffect.V_Retry();
			}
			
			V_AchievementsCount(cs_CardArray, cs_SelectedCardPack.i_cardAmount, cs_SelectedCardPack.i_cardLevel);
		}
	}
	
	public void V_PickConfirmedForTutorial()
	{		
		if(StoreInventory.GetItemBalance("currency_coin") >= cs_SelectedCardPack.i_price)
		{		
			StoreInventory.TakeItem("currency_coin", cs_SelectedCardPack.i_price);
			
			Snake_Card[] cs_CardArray = new Snake_Card[1];
			// The tutorial grants exactly one card from CS_NewCard(1, 0), whatever the selected
			// pack contains, yet still charges the selected pack's price.
			cs_CardArray[0] = Util.Card.CS_NewCard(1, 0);
			
			DataManager.CS_SavedCardList.Add(cs_CardArray[0]);
			DataManager.V_SaveCardList(name);
			DataManager.V_SaveSecCardList();
			
			if(cs_CardEffect == null)
				cs_CardEffect = Util.CreateNGUI.CS_CardEffet(GameObject.Find("effect_Panel"), cs_CardArray);
			else
			{
				cs_CardEffect.cs_CardArray = cs_CardArray;
				cs_CardEffect.V_Retry();
			}
			
			// Passing amount 1 and level 1 records the tutorial draw as a 1x1 pack for
			// achievements.
			V_AchievementsCount(cs_CardArray, 1, 1);
		}
	}
	
	public void V_BackButton()
	{
		cs_SceneLoad.V_LoadWithBlack(Lib.Scn.i_00Title);
	}
	
	private void V_AchievementsCount(Snake_Card[] cs_CardArray, int i_cardAmount, int i_cardLevel)
	{
		foreach(Snake_Card cs_Card in cs_CardArray)
		{
			// Each card adds to the counter for its own level, for levels 1 to 4 only; a card of
			// any other level adds nothing.
			if(cs_Card.i_cardInfoArray[(int)Card.Info.Lvl] == 1)
				Util.Achievements.I_AddCnt(Pref.s_level1CardCnt);
			if(cs_Card.i_cardInfoArray[(int)Card.Info.Lvl] == 2)
				Util.Achievements.I_AddCnt(Pref.s_level2CardCnt);
			if(cs_Card.i_cardInfoArray[(int)Card.Info.Lvl] == 3)
				Util.Achievements.I_AddCnt(Pref.s_level3CardCnt);
			if(cs_Card.i_cardInfoArray[(int)Card.Info.Lvl] == 4)
				Util.Achievements.I_AddCnt(Pref.s_level4CardCnt);
		}
		
		// Pack-type counters exist only for level 1 or 2 packs of 1 or 5 cards. A level 3 pack,
		// for example, still counts its cards above but records no pack type.
		if(i_cardLevel == 1 && i_cardAmount == 1)
			Util.Achievements.I_AddCnt(Pref.s_1x1CardCnt);
		else if(i_cardLevel == 1 && i_cardAmount == 5)
			Util.Achievements.I_AddCnt(Pref.s_1x5CardCnt);
		else if(i_cardLevel == 2 && i_cardAmount == 1)
			Util.Achievements.I_AddCnt(Pref.s_2x1CardCnt);
		else if(i_cardLevel == 2 && i_cardAmount == 5)
			Util.Achievements.I_AddCnt(Pref.s_2x5CardCnt);
	}
}
