/*
 * Shows the coin balance from the Soomla store inventory. Start waits until the store reports it
 * is initialized before the first read, and V_UpdateCoin can be called again to refresh the text.
 */
using UnityEngine;
using System.Collections;
using Soomla.Store;

public class NGUICard_CoinCntLabel : MonoBehaviour
{
	private NGUILabel_Localization cs_Label;
	
	//--------------------------------------------------------------------
	#region MonoBehaviour
	private void Awake()
	{
		cs_Label	= GetComponent<NGUILabel_Localization>();
	}

	private IEnumerator Start()
	{
		yield return new WaitUntil(()=>SoomlaStore.Initialized);

		V_UpdateCoin();
	}
	#endregion
	//--------------------------------------------------------------------
	public void V_UpdateCoin()
	{
		cs_Label.V_SetText(StoreInventory.GetItemBalance("currency_coin").ToString());
	}
}
