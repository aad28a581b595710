/*
 * Runs the coin store screen: it opens a popup for the chosen pack, starts the purchase, refreshes
 * the coin label, and returns to the title scene. V_BuyCoins only starts a buy. The result arrives
 * later through static flags that SoomlaEventHandler sets when the store answers.
 */
using UnityEngine;

using Soomla.Store;

public class StoreManager : MonoBehaviour
{
    private static StoreManager cs_Manager = null;
    /// <summary>
    /// Returns the StoreManager in the scene, or creates a GameObject with one if none is found.
    /// The result is cached until that object is destroyed.
    /// </summary>
    public static StoreManager Instance
    {
        get
        {
            if (cs_Manager == null)
            {
                cs_Manager = FindObjectOfType(typeof(StoreManager)) as StoreManager;
                if (cs_Manager == null)
                {
                    cs_Manager = new GameObject("storeManager").AddComponent<StoreManager>();
                }
            }
            return cs_Manager;
        }
    }

    private NGUILoad_SceneLoad cs_SceneLoad;
    private NGUIStore_CoinCntLabel cs_CoinLabel;
    public static bool b_currencyChanged = false;
    public static bool b_isPurchasing = false;
    public static bool b_isSuccessfullyPurchased = false;
    [HideInInspector]
    public NGUIStore_ProductButton cs_SelectedProductPack;

    private void Awake()
    {
        // Found by name in Awake, so the label is ready before any Update reads it.
        cs_CoinLabel = GameObject.Find("coinInfo_Label").GetComponent<NGUIStore_CoinCntLabel>();
    }

    void Start ()
    {
        cs_SceneLoad = Util.CreateNGUI.CS_SceneLoad(GameObject.Find("sceneLoad_Panel"));
        AudioManager.Instance.V_PlayGameBGM(Lib.Aud.s_arcadeFunk);
    }

    void Update ()
    {
        if(b_currencyChanged)
        {
            b_currencyChanged = false;
            cs_CoinLabel.V_UpdateCoin  ();
        }

        // While b_firstPlay is set, the back key does nothing on this screen.
        if (!TitleManager.b_firstPlay)
        {
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                // Popups are checked in this order, and each key press closes only the first one
                // found. The info popup is answered with button 0; with no popup open, the key
                // leaves the screen.
                GameObject purchase = GameObject.Find("popUp_ProductPack(Clone)");
                if (purchase != null)
                {
                    purchase.GetComponent<NGUIStore_PopUp_ProductPack>().V_NoButton();
                    return;
                }
                GameObject reward = GameObject.Find("popUp_Reward(Clone)");
                if (reward != null)
                {
                    reward.GetComponent<NGUIPopUp_Reward>().V_OkButton();
                    return;
                }
                GameObject info = GameObject.Find("popUp_Info(Clone)");
                if (info != null)
                {
                    info.GetComponent<NGUIPopUp_Info>().V_Button(0);
                    return;
                }

                V_BackButton();
            }
        }
	}

    public void V_BuyCoins()
    {
        // b_isPurchasing stays true until a store event handler clears it, so taps during a
        // purchase are ignored. Requires cs_SelectedProductPack to be set by V_ProductPackButton.
        // The item id joins the two amounts: 100 coins plus 20 extra buys "coins_120".
        if (!b_isPurchasing)
        {
            b_isPurchasing = true;
            b_isSuccessfullyPurchased = false;
            StoreInventory.BuyItem("coins_" + ((int)cs_SelectedProductPack.i_coinAmount + (int)cs_SelectedProductPack.i_extraAmount).ToString());
        }
    }

    public void V_ProductPackButton(NGUIStore_ProductButton cs_ProductButton)
    {
        AudioManager.Instance.V_PlayClip(Lib.Aud.i_button, Lib.Aud.f_button);
        cs_SelectedProductPack = cs_ProductButton;
        Util.CreateNGUI.CS_ProductPopUp(GameObject.Find("popUp_Panel"), cs_ProductButton);
    }

    public void V_BackButton()
    {
        cs_SceneLoad.V_LoadWithBlack(Lib.Scn.i_00Title);
    }
}
