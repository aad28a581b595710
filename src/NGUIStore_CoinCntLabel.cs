/*
 * Shows the currency_coin balance from the Soomla store inventory. Start waits until the store is
 * initialized, and V_UpdateCoin can be called again to refresh.
 */
using UnityEngine;
using System.Collections;
using Soomla.Store;


public class NGUIStore_CoinCntLabel : MonoBehaviour 
{
    NGUILabel_Localization  cs_Label;

	void Awake()
	{
        cs_Label = GetComponent<NGUILabel_Localization>();
	}

    IEnumerator Start()
    {
        yield return new WaitUntil(() => SoomlaStore.Initialized);

        V_UpdateCoin();
    }
    public void V_UpdateCoin()
    {
        cs_Label.V_SetText(StoreInventory.GetItemBalance("currency_coin").ToString());
    }
}
