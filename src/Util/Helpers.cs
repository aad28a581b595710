/*
 * Static helpers that build and check card data, run a timed player invincibility flag, pick
 * player colors, and read and update achievement counters kept in ObscuredPrefs. New and merged
 * cards take rows from DataManager's XML node lists, roll skills and values with
 * UnityEngine.Random, and are stamped with DataManager.I_ApplicationID. V_CardListValidation later
 * compares that ID to prune saved cards. CS_Quest snapshots a counter through I_TypeStatus; those
 * counters can be advanced by I_AddCnt and I_CompareMaxInt and are all zeroed by V_ResetAllTracks.
 * The card, skill and quest node lists must be loaded in DataManager before any card or quest is
 * built.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

namespace Util
{
    /// <summary>
    /// Every skill value these builders store is the rolled value plus a random offset in 0–9999
    /// kept at the same index of f_encryptionFloatArray, so the two arrays must stay paired; for
    /// example, a roll of 12.5 with offset 4000 is stored as 4012.5.
    /// </summary>
    public static class Card
    {
        /// <summary>
        /// Drops every saved card whose application ID differs from the current one; s_method only
        /// prefixes the log line so the caller can be told apart.
        /// </summary>
        public static void V_CardListValidation(string s_method)
        {
            // Mismatches are gathered first and removed afterwards, because removing inside the
            // index loop would shift later entries down and skip the one after each removal.
            List<Snake_Card> cs_InvalidCardList = new List<Snake_Card>();
            int appID = DataManager.I_ApplicationID;

            for (int i = 0; i < DataManager.CS_SavedCardList.Count; i++)
            {
                if (DataManager.CS_SavedCardList[i].i_applicationID != appID)
                    cs_InvalidCardList.Add(DataManager.CS_SavedCardList[i]);
            }

            // Both lists are saved again only when at least one card was dropped; a fully valid
            // list is left untouched on disk.
            if(cs_InvalidCardList.Count > 0)
            {
                for (int i = 0; i < cs_InvalidCardList.Count; i++)
                {
                    DataManager.CS_SavedCardList.Remove(cs_InvalidCardList[i]);
                }
                Debug.Log(s_method + ": Validation Failed");
                DataManager.V_SaveCardList(string.Empty);
                DataManager.V_SaveSecCardList();
            }
            else
                Debug.Log(s_method + ": Validation Complete");
            
        }


        /// <summary>
        /// Builds a card from a randomly chosen XML row, with level clamped to 1–4, one skill from
        /// the row and, above level 1, a second random skill different from the first.
        /// </summary>
        public static Snake_Card CS_NewCard(int i_level)
        {
            // The integer overload of Random.Range excludes its upper bound, so the index runs
            // from 0 to Count-1; an empty node list yields 0, and XmlNodeList.Item returns null
            // for an index out of range.
            int i_selectedCardRow = UnityEngine.Random.Range(0, DataManager.XNL_CardNodeList.Count);
            XmlNode node = DataManager.XNL_CardNodeList.Item(i_selectedCardRow);

            Snake_Card card = new Snake_Card();

            card.i_applicationID = DataManager.I_ApplicationID;
            // Clamping means a request for level 7 gives a level 4 card and a request for 0 gives
            // level 1.
            card.i_cardInfoArray[(int)Lib.Card.Info.Lvl] = Mathf.Clamp(i_level, 1, 4);
            card.i_cardInfoArray[0] = int.Parse(node.SelectSingleNode("CARDNO").InnerText);
            card.i_cardInfoArray[2] = int.Parse(node.SelectSingleNode("IMGNO").InnerText);
            card.i_cardInfoArray[3] = int.Parse(node.SelectSingleNode("COLORNO").InnerText);

            int i_skillid = int.Parse(node.SelectSingleNode("SKILLNO").InnerText);
            card.f_encryptionFloatArray[0] = UnityEngine.Random.Range(0.0f, 9999.0f);
            card.i_skillNoArray[0] = i_skillid;

            // Level 1 cards keep only the row's own skill; slot 1 is filled only from level 2 up.
            if (card.i_cardInfoArray[(int)Lib.Card.Info.Lvl] > 1) // if Level is greater than 1
            {
                // The upper bound is exclusive, so the second skill is one of 30001 to 30010.
                i_skillid = UnityEngine.Random.Range(30001, 30011);

                // Rerolls only while the pick equals the row's skill; if the row's skill is
                // outside 30001–30010 the loop never runs, and otherwise nine other values remain,
                // so it ends.
                while (i_skillid == card.i_skillNoArray[0])
                {
                    i_skillid = UnityEngine.Random.Range(30001, 30011);
                }
                card.f_encryptionFloatArray[1] = UnityEngine.Random.Range(0.0f, 9999.0f);
                card.i_skillNoArray[1] = i_skillid;
            }
            for (int i = 0; i < card.i_skillNoArray.Length; i++)
            {
                // Slots holding 0 mean no skill and get no value.
                if (card.i_skillNoArray[i] != 0)
                {
                    // The column name is built from the level, so a level 3 card reads LEVEL3MIN
                    // and LEVEL3MAX from the skill's row; the text must parse as a float.
                    float f_min = float.Parse(Other.S_FindText(DataManager.XNL_SkillNodeList, "SKILLNO", card.i_skillNoArray[i], "LEVEL" + card.i_cardInfoArray[(int)Lib.Card.Info.Lvl] + "MIN"));
                    float f_max = float.Parse(Other.S_FindText(DataManager.XNL_SkillNodeList, "SKILLNO", card.i_skillNoArray[i], "LEVEL" + card.i_cardInfoArray[(int)Lib.Card.Info.Lvl] + "MAX"));

                    // The float overload of Random.Range includes both ends, so f_max itself can
                    // be rolled.
                    float f_value = UnityEngine.Random.Range(f_min, f_max);

                    card.f_skillValueArray[i] = f_value + card.f_encryptionFloatArray[i];
                }
            }

            return card;
        }

        /// <summary>
        /// Instan New Snake_Card class with Xml data from the chosen card No value.
        /// </summary>
        public static Snake_Card CS_NewCard(int i_level, int i_cardNo)
        {
            // i_cardNo is used as a position in XNL_CardNodeList, not matched against the CARDNO
            // column, so it only picks the intended card when rows are ordered by that number.
            XmlNode node = DataManager.XNL_CardNodeList.Item(i_cardNo);

            Snake_Card card = new Snake_Card();

            card.i_applicationID = DataManager.I_ApplicationID;
            card.i_cardInfoArray[(int)Lib.Card.Info.Lvl] =  Mathf.Clamp(i_level, 1, 4);
            card.i_cardInfoArray[0] = int.Parse(node.SelectSingleNode("CARDNO").InnerText);
            card.i_cardInfoArray[2] = int.Parse(node.SelectSingleNode("IMGNO").InnerText);
            card.i_cardInfoArray[3] = int.Parse(node.SelectSingleNode("COLORNO").InnerText);

            int i_skillid = int.Parse(node.SelectSingleNode("SKILLNO").InnerText);
            card.f_encryptionFloatArray[0] = UnityEngine.Random.Range(0f, 9999f);
            card.i_skillNoArray[0] = i_skillid;

            if (card.i_cardInfoArray[(int)Lib.Card.Info.Lvl] > 1) // if Level is greater than 1
            {
                i_skillid = UnityEngine.Random.Range(30001, 30011);

                while (i_skillid == card.i_skillNoArray[0])
                {
                    i_skillid = UnityEngine.Random.Range(30001, 30011);
                }
                card.f_encryptionFloatArray[1] = UnityEngine.Random.Range(0.0f, 9999.0f);
                card.i_skillNoArray[1] = i_skillid;
            }

            for(int i = 0; i < card.i_skillNoArray.Length; i ++)
            {
                if (card.i_skillNoArray[i] != 0)
                {
                    float f_min = float.Parse(Other.S_FindText(DataManager.XNL_SkillNodeList, "SKILLNO", card.i_skillNoArray[i], "LEVEL" + card.i_cardInfoArray[(int)Lib.Card.Info.Lvl] + "MIN"));
                    float f_max = float.Parse(Other.S_FindText(DataManager.XNL_SkillNodeList, "SKILLNO", card.i_skillNoArray[i], "LEVEL" + card.i_cardInfoArray[(int)Lib.Card.Info.Lvl] + "MAX"));

                    float f_value =UnityEngine.Random.Range(f_min, f_max);

                    card.f_skillValueArray[i] = f_value + card.f_encryptionFloatArray[i];
                }
            }

            return card;
        }

        /// <summary>
        /// Merges two cards into a new one: one level above card 1 (capped at 4), card number and
        /// image from card 1, color from card 2, and two skills drawn from the union of both cards'
        /// skills.
        /// </summary>
        public static Snake_Card CS_CardMerge(Snake_Card cs_Card1, Snake_Card cs_Card2)
        {
            Snake_Card card = new Snake_Card();

            card.i_applicationID = DataManager.I_ApplicationID;


            // For example, merging a level 2 card 1 gives level 3, while a level 4 card 1 stays at
            // 4; card 2's level is not consulted.
            if (cs_Card1.i_cardInfoArray[(int)Lib.Card.Info.Lvl] < 4)
                card.i_cardInfoArray[(int)Lib.Card.Info.Lvl] = cs_Card1.i_cardInfoArray[(int)Lib.Card.Info.Lvl] + 1;
            else
                card.i_cardInfoArray[(int)Lib.Card.Info.Lvl] = cs_Card1.i_cardInfoArray[(int)Lib.Card.Info.Lvl];

            card.i_cardInfoArray[0] = cs_Card1.i_cardInfoArray[0];
            card.i_cardInfoArray[2] = cs_Card1.i_cardInfoArray[2];
            card.i_cardInfoArray[3] = cs_Card2.i_cardInfoArray[3];

            List<int> skillList = new List<int>();

            // Builds the distinct non-zero skills in order, card 1's first; skills {30003, 30007}
            // and {30007, 0} give [30003, 30007].
            foreach (int skill in cs_Card1.i_skillNoArray)
            {
                if (skill != 0 && !skillList.Contains(skill))
                    skillList.Add(skill);
            }

            foreach (int skill in cs_Card2.i_skillNoArray)
            {
                if (skill != 0 && !skillList.Contains(skill))
                    skillList.Add(skill);
            }

            // If both cards hold only zero skills the list is empty and this index lookup throws,
            // since Range(0, 0) returns 0.
            int i = UnityEngine.Random.Range(0, skillList.Count);
            int i_skillid = skillList[i];

            card.f_encryptionFloatArray[0] = UnityEngine.Random.Range(0.0f, 9999.0f);
            card.i_skillNoArray[0] = i_skillid;

            // With two or more distinct skills this rerolls until slot 1 differs from slot 0; with
            // exactly one, the loop is skipped and both slots get that same skill.
            while (skillList.Count > 1 && i_skillid == card.i_skillNoArray[0])
            {
                i = UnityEngine.Random.Range(0, skillList.Count);
                i_skillid = skillList[i];
            }

            card.f_encryptionFloatArray[1] = UnityEngine.Random.Range(0.0f, 9999.0f);
            card.i_skillNoArray[1] = i_skillid;

            // Unlike CS_NewCard this loop does not skip zero slots, so every slot of
            // i_skillNoArray is looked up in the skill list.
            for (int k = 0; k < card.i_skillNoArray.Length; k ++)
            {
                float f_min = float.Parse(Other.S_FindText(DataManager.XNL_SkillNodeList, "SKILLNO", card.i_skillNoArray[k], "LEVEL" + card.i_cardInfoArray[(int)Lib.Card.Info.Lvl] + "MIN"));
                float f_max = float.Parse(Other.S_FindText(DataManager.XNL_SkillNodeList, "SKILLNO", card.i_skillNoArray[k], "LEVEL" + card.i_cardInfoArray[(int)Lib.Card.Info.Lvl] + "MAX"));

                float f_value = UnityEngine.Random.Range(f_min, f_max);

                card.f_skillValueArray[k] = f_value + card.f_encryptionFloatArray[k];
            }

            return card;
        }
    }

    public static class Player
    {
        /// <summary>
        /// A coroutine, so it must be run through StartCoroutine; it sets the flag, waits f_onTime
        /// seconds of scaled time, then clears it.
        /// </summary>
        public static IEnumerator IE_Invincible(float f_onTime)
        {
            // If Player object loaded
            if (PlayManager.Instance.cs_Player == null)
                yield break;

            // If no player exists when the coroutine starts, it ends at once and the flag is never
            // touched.
            PlayManager.Instance.cs_Player.b_isInvincible = true;
            yield return new WaitForSeconds(f_onTime);
            // The player is read again after the wait, so the flag is cleared on whatever
            // cs_Player holds then; calls are not counted, and the first one to finish clears the
            // flag even while a later call's time is still running.
            PlayManager.Instance.cs_Player.b_isInvincible = false;

            yield break;
        }

        /// <summary>
        /// Maps indices 1 to 10 to fixed colors; the Color32 result converts to Color with each
        /// channel divided by 255.
        /// </summary>
        public static Color C_PlayerColor(int i_index)
        {
            UnityEngine.Color32  color = Color.white;

            switch(i_index)
            {
                case 10:
                    color = new Color32(0, 239, 221, 255);
                    break;

                case 9:
                    color = new Color32(126, 048, 141, 255);
                    break;

                case 8:
                    color = new Color32(058, 249, 089, 255);
                    break;

                case 7:
                    color = new Color32(255, 051, 000, 255);
                    break;

                case 6:
                    color = new Color32(234, 094, 117, 255);
                    break;

                case 5:
                    color = new Color32(131, 225, 255, 255);
                    break;

                case 4:
                    color = new Color32(255, 153, 204, 255);
                    break;

                case 3:
                    color = new Color32(255, 000, 102, 255);
                    break;

                case 2:
                    color = new Color32(255, 209, 141, 255);
                    break;

                case 1:
                    color = new Color32(211, 244, 127, 255);
                    break;

                // Any other index, including 0, is logged and returns white.
                default:
                    Debug.Log("Wrong Index");
                    break;
            }
            return color;
        }
    }

    public static class Achievements
    {
        /// <summary>
        /// Builds a quest from the QUESTNO row: type, condition, reward and next quest number are
        /// parsed from XML, and status starts at 0.
        /// </summary>
        public static Quest CS_Quest(int i_questNo)
        {
            XmlNode node = Other.XN_FindNode(DataManager.XNL_QuestNodeList, "QUESTNO", i_questNo);
            Quest quest = new Quest();
            quest.i_questInfoArray[(int)Quest.Info.QuestNo] = i_questNo;
            quest.i_questInfoArray[1] = int.Parse(node.SelectSingleNode("TYPE").InnerText);
            quest.i_questInfoArray[2] = int.Parse(node.SelectSingleNode("COND").InnerText);
            quest.i_questInfoArray[3] = int.Parse(node.SelectSingleNode("REWARD").InnerText);
            quest.i_questInfoArray[4] = int.Parse(node.SelectSingleNode("NEXTQUEST").InnerText);
            // Slot 5 records the tracked counter's value when the quest is created; passing true
            // makes the best-score types 3–5 start from 0 rather than from the stored best.
            quest.i_questInfoArray[5] = I_TypeStatus(quest.i_questInfoArray[1], true);
            quest.i_questInfoArray[(int)Quest.Info.Status] = 0;

            return quest;
        }

        /// <summary>
        /// Returns the ObscuredPrefs value tracked by a quest type from 0 to 21; an unknown type is
        /// logged and returns 0.
        /// </summary>
        public static int I_TypeStatus(int i_type, bool b_forStart)
        {
            int i_prefInt = 0;

            switch (i_type)
            {
                case 21:
                    i_prefInt = ObscuredPrefs.GetInt(Lib.Pref.s_classicMutDestroyCnt);
                    break;
                case 20:
                    i_prefInt = ObscuredPrefs.GetInt(Lib.Pref.s_classicNormalDestroyCnt);
                    break;
                case 19:
                    i_prefInt = ObscuredPrefs.GetInt(Lib.Pref.s_2x5CardCnt);
                    break;
                case 18:
                    i_prefInt = ObscuredPrefs.GetInt(Lib.Pref.s_2x1CardCnt);
                    break;
                case 17:
                    i_prefInt = ObscuredPrefs.GetInt(Lib.Pref.s_1x5CardCnt);
                    break;
                case 16:
                    i_prefInt = ObscuredPrefs.GetInt(Lib.Pref.s_1x1CardCnt);
                    break;
                case 15:
                    i_prefInt = ObscuredPrefs.GetInt(Lib.Pref.s_20PerLevel3MergeCnt);
                    break;
                case 14:
                    i_prefInt = ObscuredPrefs.GetInt(Lib.Pref.s_20PerMergeCnt);
                    break;
                case 13:
                    i_prefInt = ObscuredPrefs.GetInt(Lib.Pref.s_50PerMergeCnt);
                    break;
                case 12:
                    i_prefInt = ObscuredPrefs.GetInt(Lib.Pref.s_100PerMergeCnt);
                    break;
                case 11:
                    i_prefInt = ObscuredPrefs.GetInt(Lib.Pref.s_level4MergeCnt);
                    break;
                case 10:
                    // Type 10 totals merges at all four levels, and type 9 below totals cards at
                    // all four levels, each by summing four separate keys.
                    i_prefInt = ObscuredPrefs.GetInt(Lib.Pref.s_level1MergeCnt) + ObscuredPrefs.GetInt(Lib.Pref.s_level2MergeCnt)
                                + ObscuredPrefs.GetInt(Lib.Pref.s_level3MergeCnt) + ObscuredPrefs.GetInt(Lib.Pref.s_level4MergeCnt);
                    break;
                case 9:
                    i_prefInt = ObscuredPrefs.GetInt(Lib.Pref.s_level1CardCnt) + ObscuredPrefs.GetInt(Lib.Pref.s_level2CardCnt)
                                + ObscuredPrefs.GetInt(Lib.Pref.s_level3CardCnt) + ObscuredPrefs.GetInt(Lib.Pref.s_level4CardCnt);
                    break;
                case 8:
                    i_prefInt = ObscuredPrefs.GetInt(Lib.Pref.s_level4CardCnt);
                    break;
                case 7:
                    i_prefInt = ObscuredPrefs.GetInt(Lib.Pref.s_level3CardCnt);
                    break;
                case 6:
                    i_prefInt = ObscuredPrefs.GetInt(Lib.Pref.s_level2CardCnt);
                    break;
                case 5:
                    // Best-score types return 0 when b_forStart is true, so a new quest does not
                    // count a score reached before it existed.
                    if (b_forStart)
                        i_prefInt = 0;
                    else
                        i_prefInt = ObscuredPrefs.GetInt(Lib.Pref.s_classicHardBestScore);
                    break;
                case 4:
                    if (b_forStart)
                        i_prefInt = 0;
                    else
                        i_prefInt = ObscuredPrefs.GetInt(Lib.Pref.s_classicNormalBestScore);
                    break;
                case 3:
                    if (b_forStart)
                        i_prefInt = 0;
                    else
                        i_prefInt = ObscuredPrefs.GetInt(Lib.Pref.s_classicEasyBestScore);
                    break;
                case 2:
                    i_prefInt = ObscuredPrefs.GetInt(Lib.Pref.s_classicHardCnt);
                    break;
                case 1:
                    i_prefInt = ObscuredPrefs.GetInt(Lib.Pref.s_classicNormalCnt);
                    break;
                case 0:
                    i_prefInt = ObscuredPrefs.GetInt(Lib.Pref.s_classicEasyCnt);
                    break;
                default:
                    Debug.Log("Wrong Index");
                    break;
            }

            return i_prefInt;
        }

        /// <summary>
        /// Zeroes every key that I_TypeStatus reads, so all quest types report 0 afterwards,
        /// including the stored best scores.
        /// </summary>
        public static void V_ResetAllTracks()
        {
            ObscuredPrefs.SetInt(Lib.Pref.s_classicMutDestroyCnt,0);
            ObscuredPrefs.SetInt(Lib.Pref.s_classicNormalDestroyCnt,0);
            ObscuredPrefs.SetInt(Lib.Pref.s_2x5CardCnt,0);
            ObscuredPrefs.SetInt(Lib.Pref.s_2x1CardCnt,0);
            ObscuredPrefs.SetInt(Lib.Pref.s_1x5CardCnt,0);
            ObscuredPrefs.SetInt(Lib.Pref.s_1x1CardCnt,0);
            ObscuredPrefs.SetInt(Lib.Pref.s_20PerLevel3MergeCnt,0);
            ObscuredPrefs.SetInt(Lib.Pref.s_20PerMergeCnt,0);
            ObscuredPrefs.SetInt(Lib.Pref.s_50PerMergeCnt,0);
            ObscuredPrefs.SetInt(Lib.Pref.s_100PerMergeCnt,0);
            ObscuredPrefs.SetInt(Lib.Pref.s_level4MergeCnt,0);
            ObscuredPrefs.SetInt(Lib.Pref.s_level1MergeCnt,0);
            ObscuredPrefs.SetInt(Lib.Pref.s_level2MergeCnt,0);
            ObscuredPrefs.SetInt(Lib.Pref.s_level3MergeCnt,0);
            ObscuredPrefs.SetInt(Lib.Pref.s_level4MergeCnt,0);
            ObscuredPrefs.SetInt(Lib.Pref.s_level1CardCnt,0);
            ObscuredPrefs.SetInt(Lib.Pref.s_level2CardCnt,0);
            ObscuredPrefs.SetInt(Lib.Pref.s_level3CardCnt,0);
            ObscuredPrefs.SetInt(Lib.Pref.s_level4CardCnt,0);
            ObscuredPrefs.SetInt(Lib.Pref.s_classicHardBestScore,0);
            ObscuredPrefs.SetInt(Lib.Pref.s_classicNormalBestScore,0);
            ObscuredPrefs.SetInt(Lib.Pref.s_classicEasyBestScore,0);
            ObscuredPrefs.SetInt(Lib.Pref.s_classicHardCnt,0);
            ObscuredPrefs.SetInt(Lib.Pref.s_classicNormalCnt,0);
            ObscuredPrefs.SetInt(Lib.Pref.s_classicEasyCnt,0);
        }

        /// <summary>
        /// Increments the stored count and returns the new value; a key never written reads as 0,
        /// so its first call stores and returns 1.
        /// </summary>
        public static int I_AddCnt(string s_prefKey)
        {
            int i_cnt = ObscuredPrefs.GetInt(s_prefKey, 0);
            i_cnt++;
            ObscuredPrefs.SetInt(s_prefKey, i_cnt);

            return i_cnt;
        }

        /// <summary>
        /// Keeps the larger of the stored and given values and returns it: with 120 stored, 90
        /// returns 120 and writes nothing, while 150 is written and returned.
        /// </summary>
        public static int I_CompareMaxInt(string s_prefKey, int i_value)
        {
            int i_oldValue = ObscuredPrefs.GetInt(s_prefKey, 0);

            if(i_value > i_oldValue)
            {
                i_oldValue = i_value;
                ObscuredPrefs.SetInt(s_prefKey, i_oldValue);
            }

            return i_oldValue;
        }
    }

}
