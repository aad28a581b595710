/*
 * Store tile for one coin pack. Start builds the background sprite name from the total coins, so
 * for example 3000 + 300 gives "3300CoinPack_Background". It sets the pack name from i_packNo and
 * shows "coins + extra", or just the coins when there is no extra. It then asks the store for the
 * localised market price of that total. A click hands this button to
 * StoreManager.V_ProductPackButton.
 */
using UnityEngine;
using Soomla.Store;
using CodeStage.AntiCheat.ObscuredTypes;

public class NGUIStore_ProductButton : MonoBehaviour
{
    /// <summary>
    /// These use the anti-cheat library's obscured types, which keep the values disguised in
    /// memory; they are cast to int before any arithmetic.
    /// </summary>
    public ObscuredFloat    f_price;
    public ObscuredInt      i_coinAmount;
    public ObscuredInt      i_extraAmount;
    public int              i_packNo;

    UISprite 			    ngui_packSprite;
	NGUILabel_Localization  cs_packNameLabel;
	NGUILabel_Localization  cs_DescriptionLabel;
	NGUILabel_Localization  cs_PriceLabel;

	void Awake ()
	{
		ngui_packSprite             = transform.FindChild ("pack_Background").GetComponent<UISprite> ();
		cs_packNameLabel            = transform.FindChild ("packName_Label").GetComponent<NGUILabel_Localization> ();
		cs_DescriptionLabel         = transform.FindChild ("packDescription_Label").GetComponent<NGUILabel_Localization> ();
		cs_PriceLabel               = transform.FindChild ("price_Label").GetComponent<NGUILabel_Localization> ();
	}

	void Start()
	{ 
		ngui_packSprite             .spriteName = ((int)i_coinAmount + (int)i_extraAmount).ToString () + "CoinPack_Background";

        cs_packNameLabel.V_SetTextNo(i_packNo);

        if (i_extraAmount != 0) {
            cs_DescriptionLabel.V_SetText(i_coinAmount.ToString() + " + " + i_extraAmount.ToString());
        } else {
            cs_DescriptionLabel.V_SetText(i_coinAmount.ToString());
        }

        cs_PriceLabel   .V_SetText(S_GetMarketPrice((int)i_coinAmount + (int)i_extraAmount));
	}
	
	void OnClick ()
	{
		StoreManager.Instance.V_ProductPackButton (this);
	}

    /// <summary>
    /// Maps the pack's total coin count to a store product ID. Only six totals are recognised; any
    /// other total logs a message and returns an empty price string.
    /// </summary>
    string S_GetMarketPrice(int i_coinAmount)
    {
        string s_productID = string.Empty;

        if (i_coinAmount == 1000)
            s_productID = "com.prilalix.tailbomb.1000pack";
        else if (i_coinAmount == 3300)
            s_productID = "com.prilalix.tailbomb.3300pack";
        else if (i_coinAmount == 6000)
            s_productID = "com.prilalix.tailbomb.6000pack";
        else if (i_coinAmount == 13000)
            s_productID = "com.prilalix.tailbomb.13000pack";
        else if (i_coinAmount == 28000)
            s_productID = "com.prilalix.tailbomb.28000pack";
        else if (i_coinAmount == 45000)
            s_productID = "com.prilalix.tailbomb.45000pack";
        else
        {
            Debug.Log("Wrong Amount");
            return string.Empty;
        }

        // The item's purchase type is cast to PurchaseWithMarket, whose MarketItem supplies the
        // price already formatted with its currency.
        PurchasableVirtualItem item = StoreInfo.GetPurchasableItemWithProductId(s_productID);
        MarketItem marketItem       = (((PurchaseWithMarket)item.PurchaseType).MarketItem);
        
        return marketItem.MarketPriceAndCurrency;
    }
}
