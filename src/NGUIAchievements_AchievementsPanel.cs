/*
 * Builds the achievements list. A coroutine clears the grid, re-checks and sorts the saved quests,
 * then spawns one quest row per quest, one row per frame. It runs once from Start and again on
 * each V_UpdateQuests call. Each row receives its Quest and fills its own widgets through
 * V_ShowQuestInfo.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NGUIAchievements_AchievementsPanel : MonoBehaviour {
	GameObject go_NGUIQuestPrefab;
	UIScrollView ngui_ScrollView;
	UIGrid ngui_Grid;

	void Awake ()
	{
		ngui_ScrollView = transform.FindChild ("achievements_ScrollView").GetComponent<UIScrollView> ();
		ngui_Grid = transform.FindChild ("achievements_ScrollView/achievements_Grid").GetComponent<UIGrid> ();
		go_NGUIQuestPrefab = Resources.Load<GameObject>(Lib.Dir.s_NGUIQuest);
	}

	void Start ()
	{
		StartCoroutine (IE_InstantiateQuests ());
	}

	public void V_UpdateQuests ()
	{
		// Stops a build that is still running, so two coroutines never add rows to the same grid.
		StopAllCoroutines ();
		StartCoroutine (IE_InstantiateQuests ());
	}

	IEnumerator IE_InstantiateQuests ()
	{
		// The old rows and scroll offset are cleared before the list is rebuilt from the re-sorted
		// quest list.
		NGUITools.DestroyChildren (ngui_Grid.transform);
		ngui_ScrollView.ResetPosition ();
		for (int i=0; i<DataManager.CS_SavedQuestList.Count; i++) 
		{
			DataManager.CS_SavedQuestList[i].V_CheckQuest();
		}
		DataManager.V_SortQuestList ();
		yield return 0;
		
		Vector2 v2_StartPos = Vector2.zero;
		
		for (int i=0; i<DataManager.CS_SavedQuestList.Count; i++) 
		{
			GameObject go_NGUIQuest = NGUITools.AddChild(ngui_Grid.gameObject, go_NGUIQuestPrefab);
			go_NGUIQuest.transform.localPosition = v2_StartPos;
			NGUIAchievements_Quest cs_NGUIQuest = go_NGUIQuest.GetComponent<NGUIAchievements_Quest>();
			cs_NGUIQuest.cs_Quest = DataManager.CS_SavedQuestList[i];
			cs_NGUIQuest.V_ShowQuestInfo();
			// Rows stack downward 140 units apart, so the third row (i = 2) sits at y = -280.
			v2_StartPos.y -= 140f;
			yield return 0;
		}
		
		yield break;
	}
}
