/*
 * Sends Unity Analytics custom events that snapshot player progress. Each method builds a new
 * attribute dictionary and sends exactly one event, and nothing is kept between calls. Stored
 * counters are read through ObscuredPrefs and the coin balance through the store inventory.
 * V_UpdateClassic instead takes its values from the caller.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Analytics;

using Soomla.Store;
using CodeStage.AntiCheat.ObscuredTypes;

public class UnityAnalytics
{
    public static void V_UpdateBasic()
    {
        // Coin is the current store balance, while the card counts come from stored prefs. The
        // keys are fixed and distinct, so Add never meets a duplicate.
        string s_Event = "Basic";
        Dictionary<string, object> cs_Attribute = new Dictionary<string, object>();

        cs_Attribute.Add("Coin", StoreInventory.GetItemBalance("currency_coin"));
        cs_Attribute.Add("Lv1CardCount", ObscuredPrefs.GetInt(Lib.Pref.s_level1CardCnt));
        cs_Attribute.Add("Lv2CardCount", ObscuredPrefs.GetInt(Lib.Pref.s_level2CardCnt));
        cs_Attribute.Add("Lv3CardCount", ObscuredPrefs.GetInt(Lib.Pref.s_level3CardCnt));
        cs_Attribute.Add("Lv4CardCount", ObscuredPrefs.GetInt(Lib.Pref.s_level4CardCnt));

        Analytics.CustomEvent(s_Event, cs_Attribute);
    }
    /// <summary>
    /// Only levels 0, 1 and 2 map to an event name; any other value logs and returns before
    /// anything is sent.
    /// </summary>
    public static void V_UpdateClassic(int i_level, int i_score, int i_coin, float f_time)
    {
        string s_Event = string.Empty;
        if (i_level == 0)
        {
            s_Event = "Classic_Easy";
        }
        else if (i_level == 1)
        {
            s_Event = "Classic_Normal";
        }
        else if (i_level == 2)
        {
            s_Event = "Classic_Hard";
        }
        else
        {
            Debug.Log("Wrong Level");
            return;
        }

        Dictionary<string, object> cs_Attribute = new Dictionary<string, object>();

        cs_Attribute.Add("Time", f_time);
        cs_Attribute.Add("Score", i_score);
        cs_Attribute.Add("Coin", i_coin);
        Analytics.CustomEvent(s_Event, cs_Attribute);
    }
    public static void V_UpdateCardStore()
    {
        string s_Event = "CardStore";
        Dictionary<string, object> cs_Attribute = new Dictionary<string, object>();

        cs_Attribute.Add("1x1CardPack", ObscuredPrefs.GetInt(Lib.Pref.s_1x1CardCnt));
        cs_Attribute.Add("1x5CardPack", ObscuredPrefs.GetInt(Lib.Pref.s_1x5CardCnt));
        cs_Attribute.Add("2x1CardPack", ObscuredPrefs.GetInt(Lib.Pref.s_2x1CardCnt));
        cs_Attribute.Add("2x5Cardpack", ObscuredPrefs.GetInt(Lib.Pref.s_2x5CardCnt));

        Analytics.CustomEvent(s_Event, cs_Attribute);
    }
    public static void V_UpdateMerge()
    {
        // Sum of the four per-level counts, each read again for the attributes below; counts of 5,
        // 3, 1 and 0 give 9.
        int i_TotalCount = ObscuredPrefs.GetInt(Lib.Pref.s_level1MergeCnt) + ObscuredPrefs.GetInt(Lib.Pref.s_level2MergeCnt) + ObscuredPrefs.GetInt(Lib.Pref.s_level3MergeCnt) + ObscuredPrefs.GetInt(Lib.Pref.s_level4MergeCnt);

        string s_Event = "Merge";
        Dictionary<string, object> cs_Attribute = new Dictionary<string, object>();

        cs_Attribute.Add("TotalMergeCount", i_TotalCount);
        cs_Attribute.Add("Lv1MergeCount", ObscuredPrefs.GetInt(Lib.Pref.s_level1MergeCnt));
        cs_Attribute.Add("Lv2MergeCount", ObscuredPrefs.GetInt(Lib.Pref.s_level2MergeCnt));
        cs_Attribute.Add("Lv3MergeCount", ObscuredPrefs.GetInt(Lib.Pref.s_level3MergeCnt));
        cs_Attribute.Add("Lv4MergeCount", ObscuredPrefs.GetInt(Lib.Pref.s_level4MergeCnt));

        Analytics.CustomEvent(s_Event, cs_Attribute);
    }

}
