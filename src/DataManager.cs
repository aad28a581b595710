/*
 * Keeps the game's persistent state in static fields: the saved card and quest lists written with
 * BinaryFormatter under persistentDataPath, lazily loaded XML tables, a generated application ID,
 * a network-based clock and cached player sprites. Card data is kept in three copies, a main file,
 * a secondary file and a backup. Loading falls back through them in that order and rewrites the
 * earlier copies from whichever one succeeds. The list properties treat an empty list as not yet
 * loaded: they load from disk on access and, if that still yields nothing, rebuild default data
 * and save it.
 */
using UnityEngine;
using System.Xml;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using Lib;
using System.Collections.Generic;

public static class DataManager
{	
	private static ObscuredInt i_applicationID;
	private static XmlNodeList xnl_CardNodeList;
	private static XmlNodeList xnl_SkillNodeList;
	private static XmlNodeList xnl_TextNodeList;
	private static XmlNodeList xnl_QuestNodeList;
	private static Sprite[] s_playerImgArray;
	
	public static int I_ApplicationID
	{
		get
		{
			// Created once as Random.Range(10000000, 100000000) with an exclusive upper bound, so
			// it lies between 10000000 and 99999999, and kept in ObscuredPrefs. Zero in the field
			// or in prefs means it has not been created yet.
			if(i_applicationID == 0)
			{
				i_applicationID = ObscuredPrefs.GetInt(Pref.s_appID);
				if(i_applicationID == 0)
				{
					i_applicationID = UnityEngine.Random.Range(10000000, 100000000);
					ObscuredPrefs.SetInt(Pref.s_appID, i_applicationID);
				}
			}	
			
			return i_applicationID;
		}
	}
	
	private static List<Snake_Card> cs_SavedCardList = new List<Snake_Card>();
	
	public static List<Snake_Card> CS_SavedCardList
	{
		get
		{
			// A list that is empty because every card was removed is also reloaded from disk and,
			// if it is still empty, replaced with the starter cards.
			if(cs_SavedCardList.Count == 0)
			{
				V_LoadCardList("dataManager");
				if(cs_SavedCardList.Count == 0)
					V_RestartCardList("dataManager");
			}		
			
			return cs_SavedCardList;
		}
	}
	
	public static void V_RestartCardList(string s_method)
	{
		cs_SavedCardList.Clear();
		// Builds ten starter cards with second arguments 9 down to 0, then overwrites all three
		// card files.
		for(int i = 9; i > -1; i--)
			cs_SavedCardList.Add(Util.Card.CS_NewCard(1, i));
		
		V_SaveCardList(string.Empty);
		V_SaveSecCardList();
		V_SaveBackupCardList(string.Empty);
		
		// An empty s_method suppresses the log line; every save, load and restart method here
		// follows this rule.
		if(s_method != string.Empty)
			Debug.Log(s_method + ": Restarting Card Data");
	}
	
	public static void V_SaveCardList(string s_method)
	{	
		// CreateDirectory does nothing if the folder already exists, and File.Create truncates any
		// previous file, so each save replaces the whole list.
		Directory.CreateDirectory(Application.persistentDataPath + "/Unity/09ac64ea-bf34-8ae6-db36-ac6d5fab1cda");
		BinaryFormatter cs_BF = new BinaryFormatter();
		using(FileStream cs_FL = File.Create(Application.persistentDataPath + "/Unity/09ac64ea-bf34-8ae6-db36-ac6d5fab1cda/config"))
		{
			cs_BF.Serialize(cs_FL, cs_SavedCardList); 
			cs_FL.Close();
		}
		
		if(s_method != string.Empty)
			Debug.Log(s_method + ": Saving Card Data");
	}
	
	public static void V_SaveSecCardList()
	{
		Directory.CreateDirectory(Application.persistentDataPath + "/Unity/09ac64ea-bf34-8ae6-db36-ac6d5fab1cda/services");
		BinaryFormatter cs_BF = new BinaryFormatter();
		using(FileStream cs_FL = File.Create(Application.persistentDataPath + "/Unity/09ac64ea-bf34-8ae6-db36-ac6d5fab1cda/services/ec71d4c2"))
		{
			cs_BF.Serialize(cs_FL, cs_SavedCardList); 
			cs_FL.Close();
		}
	}
	
	public static void V_SaveBackupCardList(string s_method)
	{	
		Directory.CreateDirectory(Application.persistentDataPath + "/Unity/09ac64ea-bf34-8ae6-db36-ac6d5fab1cda/services");
		BinaryFormatter cs_BF = new BinaryFormatter();
		using(FileStream cs_FL = File.Create(Application.persistentDataPath + "/Unity/09ac64ea-bf34-8ae6-db36-ac6d5fab1cda/services/ec71d4c3"))
		{
			cs_BF.Serialize(cs_FL, cs_SavedCardList); 
			cs_FL.Close();
		}
		
		if(s_method != string.Empty)
			Debug.Log(s_method + ": Saving Backup Card Data");
	}
	
	public static void V_LoadCardList(string s_method)
	{
		try
		{
			BinaryFormatter cs_BF = new BinaryFormatter();
			using(FileStream cs_FL = File.Open(Application.persistentDataPath + "/Unity/09ac64ea-bf34-8ae6-db36-ac6d5fab1cda/config", FileMode.Open))
			{
				// Deserialize assigns a new list object, so a reference taken from
				// CS_SavedCardList before a load no longer points at the current list.
				cs_SavedCardList = (List<Snake_Card>)cs_BF.Deserialize(cs_FL); 
				cs_FL.Close();
			}
			if(s_method != string.Empty)
				Debug.Log(s_method + ": Loading First Card Data");
		}
		catch(Exception cs_Err)
		{
			// A missing or unreadable main file lands here. The secondary copy is tried next and,
			// if it loads, the main file is rewritten from it.
			Debug.LogError("SerializationException: " + cs_Err.Message);
			try
			{
				BinaryFormatter cs_BF = new BinaryFormatter();
				using(FileStream cs_FL = File.Open(Application.persistentDataPath + "/Unity/09ac64ea-bf34-8ae6-db36-ac6d5fab1cda/services/ec71d4c2", FileMode.Open))
				{
					cs_SavedCardList = (List<Snake_Card>)cs_BF.Deserialize(cs_FL); 
					cs_FL.Close();
				}
				
				V_SaveCardList(string.Empty);
				
				if(s_method != string.Empty)
					Debug.Log(s_method + ": Loading Second Card Data");
			}
			catch(Exception cs_Err2)
			{
				Debug.LogError("SerializationException: " + cs_Err2.Message);
				try
				{
					// The backup is the last resort and is read only if it exists; loading it
					// rewrites both the main and secondary files. If every copy fails, the list
					// keeps its previous contents.
					if(File.Exists(Application.persistentDataPath + "/Unity/09ac64ea-bf34-8ae6-db36-ac6d5fab1cda/services/ec71d4c3"))
					{
						BinaryFormatter cs_BF = new BinaryFormatter();
						using(FileStream cs_FL = File.Open(Application.persistentDataPath + "/Unity/09ac64ea-bf34-8ae6-db36-ac6d5fab1cda/services/ec71d4c3", FileMode.Open))
						{
							cs_SavedCardList = (List<Snake_Card>)cs_BF.Deserialize(cs_FL); 
							cs_FL.Close();
						}
						
						V_SaveCardList(string.Empty);
						V_SaveSecCardList();
				
						if(s_method != string.Empty)
							Debug.Log(s_method + ": Loading Backup Card Data");
					}
				}
				catch(Exception cs_Err3)
				{
					Debug.LogError("SerializationException: " + cs_Err3.Message);
				}
			}
		}
	}
	
	private static List<Quest> cs_SavedQuestList = new List<Quest>();
	
	public static List<Quest> CS_SavedQuestList
	{
		get
		{
			if(cs_SavedQuestList.Count == 0)
			{
				V_LoadQuestList("dataManager");
				if(cs_SavedQuestList.Count == 0)
				{
					// Achievement tracks are reset together with the quest list whenever no saved
					// quests can be loaded.
					Util.Achievements.V_ResetAllTracks();
					V_RestartQuestList("dataManager");
				}
			}	
			
			return cs_SavedQuestList;
		}
	}
	
	public static void V_RestartQuestList(string s_method)
	{
		cs_SavedQuestList.Clear();
		// Adds one quest per node found, stepping through indices until XN_FindNode returns null.
		// int.Parse throws if a QUESTNO text is not an integer.
		for(int i = 0; i < XNL_QuestNodeList.Count; i++)
		{
			XmlNode cs_XmlNode = Util.Other.XN_FindNode(XNL_QuestNodeList, "TYPE", i);
			if(cs_XmlNode != null)
				cs_SavedQuestList.Add(Util.Achievements.CS_Quest(int.Parse(cs_XmlNode.SelectSingleNode("QUESTNO").InnerText)));
			else
				break;
		}
		
		V_SaveQuestList(string.Empty);
		
		if(s_method != string.Empty)
			Debug.Log(s_method + ": Restarting Quest Data");
	}
	
	public static void V_SortQuestList()
	{
		// Sorts by status first, with status 1 before status 0 before any other value, then by
		// ascending QuestNo within the same status. For example, statuses 2, 1 and 0 with numbers
		// 5, 9 and 3 sort as 9, 3, 5.
		cs_SavedQuestList.Sort(delegate(Quest cs_Quest1, Quest cs_Quest2)
		{
			if(cs_Quest1.i_questInfoArray[(int)Quest.Info.Status] == cs_Quest2.i_questInfoArray[(int)Quest.Info.Status])
			{
				if(cs_Quest1.i_questInfoArray[(int)Quest.Info.QuestNo] > cs_Quest2.i_questInfoArray[(int)Quest.Info.QuestNo])
					return 1;
				else if(cs_Quest1.i_questInfoArray[(int)Quest.Info.QuestNo] < cs_Quest2.i_questInfoArray[(int)Quest.Info.QuestNo])
					return -1;
			}
			else
			{
				if(cs_Quest1.i_questInfoArray[(int)Quest.Info.Status] == 1)
					return -1;
				else if(cs_Quest2.i_questInfoArray[(int)Quest.Info.Status] == 1)
					return 1;
				
				else if(cs_Quest1.i_questInfoArray[(int)Quest.Info.Status] == 0)
					return -1;
				else if(cs_Quest2.i_questInfoArray[(int)Quest.Info.Status] == 0)
					return 1;
			}
			
			return 0;
		});
	}
	
	public static void V_SaveQuestList(string s_method)
	{
		BinaryFormatter cs_BF = new BinaryFormatter();
		// Writes into the services folder without creating it, so it relies on an earlier card
		// save having created that folder.
		using(FileStream cs_FL = File.Create(Application.persistentDataPath + "/Unity/09ac64ea-bf34-8ae6-db36-ac6d5fab1cda/services/ec71d4c4"))
		{
			cs_BF.Serialize(cs_FL, cs_SavedQuestList); 
			cs_FL.Close();
		}
		
		if(s_method != string.Empty)
			Debug.Log(s_method + ": Saving Quest Data");
	}
	
	public static void V_LoadQuestList(string s_method)
	{
		try
		{
			BinaryFormatter cs_BF = new BinaryFormatter();
			using(FileStream cs_FL = File.Open(Application.persistentDataPath + "/Unity/09ac64ea-bf34-8ae6-db36-ac6d5fab1cda/services/ec71d4c4", FileMode.Open))
			{
				cs_SavedQuestList = (List<Quest>)cs_BF.Deserialize(cs_FL); 
				cs_FL.Close();
			}
			if(s_method != string.Empty)
				Debug.Log(s_method + ": Loading Quest Data");
		}
		catch(Exception cs_Err)
		{
			// On failure the quest list is left as it was, and CS_SavedQuestList rebuilds it if it
			// is empty.
			Debug.LogError("SerializationException: " + cs_Err.Message);
		}
	}
	
	public static XmlNodeList XNL_CardNodeList
	{
		get
		{
			// Each table is parsed on first access and cached; a null result is retried on the
			// next access.
			if(xnl_CardNodeList == null)
				xnl_CardNodeList = Util.Other.XNL_LoadNodeList(Dir.s_cardData);
			
			return xnl_CardNodeList;
		}
	}
	
	public static XmlNodeList XNL_SkillNodeList
	{
		get
		{
			if(xnl_SkillNodeList == null)
				xnl_SkillNodeList = Util.Other.XNL_LoadNodeList(Dir.s_skillData);
			
			return xnl_SkillNodeList;
		}
	}
	
	public static XmlNodeList XNL_TextNodeList
	{
		get
		{
			if(xnl_TextNodeList == null)
				xnl_TextNodeList = Util.Other.XNL_LoadNodeList(Dir.s_textData);
			
			return xnl_TextNodeList;
		}
	}
	
	public static XmlNodeList XNL_QuestNodeList
	{
		get
		{
			if(xnl_QuestNodeList == null)
				xnl_QuestNodeList = Util.Other.XNL_LoadNodeList(Dir.s_questData);
			
			return xnl_QuestNodeList;
		}
	}
	
	private static DateTime dt_TimeCheck;
	private static float f_dtGetTime = -1;
	
	public static DateTime DT_CurrentTime
	{
		get
		{
			// Network time is fetched only while an internet connection is detected, and no
			// further fetch happens once one succeeds; until then, every access tries again.
			if(dt_TimeCheck == DateTime.MinValue && Util.Other.CheckForInternetConnection())
			{
				dt_TimeCheck = Util.Other.GetNetworkTime();
				f_dtGetTime = Time.realtimeSinceStartup;
			}
			
			// Returns DateTime.MinValue when no network time has been obtained, so callers must
			// check for it. Otherwise the fetched time moves forward by the real seconds since the
			// fetch: fetched at realtimeSinceStartup 12 and read at 72, it returns the network
			// time plus 60 seconds.
			if(dt_TimeCheck == DateTime.MinValue)
				return dt_TimeCheck;
			else
				return dt_TimeCheck.AddSeconds(Time.realtimeSinceStartup - f_dtGetTime);
		}
		
		set
		{
			if(dt_TimeCheck == DateTime.MinValue && Util.Other.CheckForInternetConnection())
			{
				dt_TimeCheck = Util.Other.GetNetworkTime();
				f_dtGetTime = Time.realtimeSinceStartup;
			}
		}
	}
	
	public static Sprite[] S_PlayerImgArray
	{
		get
		{
			// Resources.LoadAll returns an empty array rather than null when nothing matches, so
			// the sprites are loaded only once.
			if(s_playerImgArray == null)
				s_playerImgArray = Resources.LoadAll<Sprite>(Dir.s_playerSprites);

			return s_playerImgArray;
		}
	}
}
