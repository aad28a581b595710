/*
 * Turns store events into static flags that the store and card screens poll. Initialize subscribes
 * one static handler to each of nineteen StoreEvents events, and most of these handlers only log.
 * The purchase-ending handlers clear StoreManager.b_isPurchasing and record success or failure.
 * The balance handler marks the coin displays dirty. State moves one way: events set flags here,
 * and StoreManager.Update reads and clears its own flag.
 */
using UnityEngine;
using System.Collections.Generic;

using Soomla.Store;

public class SoomlaEventHandler
{
    /// <summary>
    /// Set once the subscriptions are in place. Nothing here resets it, so every later call to
    /// Initialize logs and returns false.
    /// </summary>
    public static bool Initialized;

    public static bool Initialize()
    {
        if (Initialized)
        {
            Debug.Log("SoomlaEvent is already initialized. You can't initialize it twice!");
            return false;
        }

        // Each += adds another subscription, so without the guard above a second call would make
        // every handler run twice per event.
        StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreInitialized;
        StoreEvents.OnMarketPurchase += onMarketPurchase;
        StoreEvents.OnMarketRefund += onMarketRefund;
        StoreEvents.OnItemPurchased += onItemPurchased;
        StoreEvents.OnGoodEquipped += onGoodEquipped;
        StoreEvents.OnGoodUnEquipped += onGoodUnequipped;
        StoreEvents.OnGoodUpgrade += onGoodUpgrade;
        StoreEvents.OnBillingSupported += onBillingSupported;
        StoreEvents.OnBillingNotSupported += onBillingNotSupported;
        StoreEvents.OnMarketPurchaseStarted += onMarketPurchaseStarted;
        StoreEvents.OnItemPurchaseStarted += onItemPurchaseStarted;
        StoreEvents.OnCurrencyBalanceChanged += onCurrencyBalanceChanged;
        StoreEvents.OnGoodBalanceChanged += onGoodBalanceChanged;
        StoreEvents.OnMarketPurchaseCancelled += onMarketPurchaseCancelled;
        StoreEvents.OnRestoreTransactionsStarted += onRestoreTransactionsStarted;
        StoreEvents.OnRestoreTransactionsFinished += onRestoreTransactionsFinished;
        StoreEvents.OnUnexpectedStoreError += onUnexpectedStoreError;
        StoreEvents.OnIabServiceStarted += onIabServiceStarted;
        StoreEvents.OnIabServiceStopped += onIabServiceStopped;

        // Set only after all subscriptions, so a true value means every handler is attached.
        Initialized = true;
        return true;
    }

    public static void onSoomlaStoreInitialized()
    {
        Debug.Log("onSoomlaStoreInitialized"); 
    }

    public static void onItemPurchaseStarted(PurchasableVirtualItem pvi)
    {
        Debug.Log("onItemPurchaseStarted");
    }

    public static void onMarketPurchaseStarted(PurchasableVirtualItem pvi)
    {
        Debug.Log("onMarketPurchaseStarted");
    }

    /// <summary>
    /// Ends a purchase started by StoreManager.V_BuyCoins. Clearing b_isPurchasing lets the next
    /// buy through, and the success flag records the outcome.
    /// </summary>
    public static void onMarketPurchase(PurchasableVirtualItem pvi, string payload, Dictionary<string,string> extra)
    {
        StoreManager.b_isPurchasing = false;
        StoreManager.b_isSuccessfullyPurchased = true;
        Debug.Log("onMarketPurchase");
    }

    /// <summary>
    /// Only raises dirty flags and ignores the balance values it receives. StoreManager.Update
    /// clears its flag and calls V_UpdateCoin, so several changes within one frame lead to a single
    /// refresh.
    /// </summary>
    public static void onCurrencyBalanceChanged(VirtualCurrency virtualCurrency, int balance, int amountAdded)
    {
        CardManager.b_currencyChanged = true;
        StoreManager.b_currencyChanged = true;
        Debug.Log("onCurrencyBalanceChanged");
    }

    public static void onItemPurchased(PurchasableVirtualItem pvi, string payload)
    {
        Debug.Log("onItemPurchased");
    }

    public static void onGoodBalanceChanged(VirtualGood good, int balance, int amountAdded)
    {
        Debug.Log("onGoodBalanceChanged");
    }

    public static void onGoodEquipped(EquippableVG good)
    {
        Debug.Log("onGoodEquipped");
    }

    public static void onGoodUnequipped(EquippableVG good) 
    {
        Debug.Log("onGoodUnequipped");
    }

    public static void onGoodUpgrade(VirtualGood good, UpgradeVG currentUpgrade)
    {
        Debug.Log("onGoodUpgrade");
    }

    public static void onRestoreTransactionsStarted()
    {
        Debug.Log("onRestoreTransactionsStarted");
    }

    public static void onRestoreTransactionsFinished(bool success)
    {
        Debug.Log("onRestoreTransactionsFinished");
    }

    public static void onMarketRefund(PurchasableVirtualItem pvi)
    {
        Debug.Log("onMarketRefund");
    }

    public static void onBillingSupported()
    {
        Debug.Log("onBillingSupported");
    }

    public static void onBillingNotSupported()
    {
        Debug.Log("onBillingNotSupported"); 
    }

    /// <summary>
    /// A cancelled market purchase ends the purchase as failed, which frees V_BuyCoins for another
    /// attempt.
    /// </summary>
    public static void onMarketPurchaseCancelled(PurchasableVirtualItem pvi)
    {
        StoreManager.b_isPurchasing = false;
        StoreManager.b_isSuccessfullyPurchased = false;
        Debug.Log("onMarketPurchaseCancelled");
    }

    /// <summary>
    /// Any store error also ends the purchase as failed; the error code is received but not kept.
    /// </summary>
    public static void onUnexpectedStoreError(int errorCode)
    {
        StoreManager.b_isPurchasing = false;
        StoreManager.b_isSuccessfullyPurchased = false;
        Debug.Log("onUnexpectedStoreError");
    }

    public static void onIabServiceStarted()
    {
        Debug.Log("onIabServiceStarted");
    }

    public static void onIabServiceStopped()
    {
        Debug.Log("onIabServiceStopped");
    }
}
