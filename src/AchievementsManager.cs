/*
 * Drives the achievements screen. On start it reports every saved quest already in status 2 to
 * GooglePlay, sets up the scene loader and starts the arcadeFunk background music. A quest button
 * on a quest in status 1 does several things in order: it moves the quest to status 2, grants its
 * coin reward, queues the follow-up quest, saves the list, shows a reward popup, refreshes the
 * panel and reports the achievement. Both Start and V_QuestButton read
 * DataManager.CS_SavedQuestList, and V_QuestButton also appends to it. Escape closes an open
 * reward popup first and only otherwise leaves for the title scene.
 */
using UnityEngine;

public class AchievementsManager : MonoBehaviour
{
    /// <summary>
    /// Set only by Instance, on first access.
    /// </summary>
    private static AchievementsManager cs_Manager;

    private NGUIAchievements_AchievementsPanel cs_AchievePanel;
    private NGUILoad_SceneLoad cs_SceneLoad;

    // Singleton Pattern
    public static AchievementsManager Instance
    {
        // On first access this finds an existing component in the scene. If there is none, it
        // creates a GameObject named achievementsManager with a new one. Later calls return the
        // cached reference.
        get
        {
            if (cs_Manager == null)
            {
                cs_Manager = FindObjectOfType(typeof(AchievementsManager)) as AchievementsManager;

                if (cs_Manager == null)
                {
                    GameObject go = new GameObject();
                    go.name = "achievementsManager";
                    cs_Manager = go.AddComponent<AchievementsManager>();
                }
            }

            return cs_Manager;
        }
    }

    /// <summary>
    /// Needs an active scene object named achievements_Panel with an
    /// NGUIAchievements_AchievementsPanel; V_QuestButton refreshes that panel after each claim.
    /// </summary>
    void Awake()
    {
        cs_AchievePanel = GameObject.Find("achievements_Panel").GetComponent<NGUIAchievements_AchievementsPanel>();
    }

    void Start ()
    {
        // Runs the check over every saved quest, so quests completed earlier are reported again
        // each time this scene opens. Quests not in status 2 are skipped inside
        // V_CheckAchievement.
        for(int i = 0; i < DataManager.CS_SavedQuestList.Count; ++i)
        {
            V_CheckAchievement(DataManager.CS_SavedQuestList[i]);
        }

        // V_BackButton uses this loader, so it only works once Start has run.
        cs_SceneLoad = Util.CreateNGUI.CS_SceneLoad(GameObject.Find("sceneLoad_Panel"));

        AudioManager.Instance.V_PlayGameBGM(Lib.Aud.s_arcadeFunk);
    }
	
	void Update ()
    {
        // Escape is ignored while TitleManager.b_firstPlay is set.
        if (!TitleManager.b_firstPlay)
        {
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                // The reward popup spawned by V_QuestButton is found by its clone name. If one is
                // open, Escape confirms it instead of leaving the scene.
                GameObject go_RewardPopUp = GameObject.Find("popUp_Reward(Clone)");

                if (go_RewardPopUp != null)
                {
                    NGUIPopUp_Reward cs_RewardPopUp = go_RewardPopUp.GetComponent<NGUIPopUp_Reward>();
                    cs_RewardPopUp.V_OkButton();
                }
                else
                    V_BackButton();
            }
        }
    }

    public void V_BackButton()
    {
        cs_SceneLoad.V_LoadWithBlack(Lib.Scn.i_00Title);
    }

    /// <summary>
    /// Acts only when the quest's status slot holds 1. The status becomes 2 before anything else
    /// happens, so a second press on the same quest does nothing.
    /// </summary>
    public void V_QuestButton(Quest cs_Quest)
    {
        if ((int)cs_Quest.i_questInfoArray[(int)Quest.Info.Status] == 1)
        {
            cs_Quest.i_questInfoArray[(int)Quest.Info.Status] = 2;
            // Slot 3 holds the coin amount. It is granted through Soomla and also shown in the
            // popup below.
            Soomla.Store.StoreInventory.GiveItem("currency_coin", (int)cs_Quest.i_questInfoArray[3]);

            //if next quest exists
            if ((int)cs_Quest.i_questInfoArray[4] != 0)
                DataManager.CS_SavedQuestList.Add(Util.Achievements.CS_Quest((int)cs_Quest.i_questInfoArray[4]));
            
            // Saved after the follow-up quest is appended, so the stored list includes it.
            DataManager.V_SaveQuestList(name);
            Util.CreateNGUI.CS_RewardPopUp(GameObject.Find("popUp_Panel"), 50021, (int)cs_Quest.i_questInfoArray[3]);
            cs_AchievePanel.V_UpdateQuests();

            // The status is already 2 here, so the claimed quest is reported at once.
            V_CheckAchievement(cs_Quest);
        }
    }

    /// <summary>
    /// Maps a finished quest's number to one of eighteen achievement ids. Quests in any other
    /// status, or with a number not listed here, report nothing.
    /// </summary>
    void V_CheckAchievement(Quest cs_Quest)
    {
        if ((int)cs_Quest.i_questInfoArray[(int)Quest.Info.Status] == 2)
        {
            if ((int)cs_Quest.i_questInfoArray[(int)Quest.Info.QuestNo] == 60013)
                GooglePlay.ReportProgress("ACHIEVEMENT_ID_01", cs_Quest);
            else if((int)cs_Quest.i_questInfoArray[(int)Quest.Info.QuestNo] == 60014)
                GooglePlay.ReportProgress("ACHIEVEMENT_ID_02", cs_Quest);
            else if ((int)cs_Quest.i_questInfoArray[(int)Quest.Info.QuestNo] == 60023)
                GooglePlay.ReportProgress("ACHIEVEMENT_ID_03", cs_Quest);
            else if ((int)cs_Quest.i_questInfoArray[(int)Quest.Info.QuestNo] == 60024)
                GooglePlay.ReportProgress("ACHIEVEMENT_ID_04", cs_Quest);
            else if ((int)cs_Quest.i_questInfoArray[(int)Quest.Info.QuestNo] == 60032)
                GooglePlay.ReportProgress("ACHIEVEMENT_ID_05", cs_Quest);
            else if ((int)cs_Quest.i_questInfoArray[(int)Quest.Info.QuestNo] == 60042)
                GooglePlay.ReportProgress("ACHIEVEMENT_ID_06", cs_Quest);
            else if ((int)cs_Quest.i_questInfoArray[(int)Quest.Info.QuestNo] == 60052)
                GooglePlay.ReportProgress("ACHIEVEMENT_ID_07", cs_Quest);
            else if ((int)cs_Quest.i_questInfoArray[(int)Quest.Info.QuestNo] == 60053)
                GooglePlay.ReportProgress("ACHIEVEMENT_ID_08", cs_Quest);
            else if ((int)cs_Quest.i_questInfoArray[(int)Quest.Info.QuestNo] == 60054)
                GooglePlay.ReportProgress("ACHIEVEMENT_ID_09", cs_Quest);
            else if ((int)cs_Quest.i_questInfoArray[(int)Quest.Info.QuestNo] == 60080)
                GooglePlay.ReportProgress("ACHIEVEMENT_ID_10", cs_Quest);
            else if ((int)cs_Quest.i_questInfoArray[(int)Quest.Info.QuestNo] == 60092)
                GooglePlay.ReportProgress("ACHIEVEMENT_ID_11", cs_Quest);
            else if ((int)cs_Quest.i_questInfoArray[(int)Quest.Info.QuestNo] == 60103)
                GooglePlay.ReportProgress("ACHIEVEMENT_ID_12", cs_Quest);
            else if ((int)cs_Quest.i_questInfoArray[(int)Quest.Info.QuestNo] == 60110)
                GooglePlay.ReportProgress("ACHIEVEMENT_ID_13", cs_Quest);
            else if ((int)cs_Quest.i_questInfoArray[(int)Quest.Info.QuestNo] == 60150)
                GooglePlay.ReportProgress("ACHIEVEMENT_ID_14", cs_Quest);
            else if ((int)cs_Quest.i_questInfoArray[(int)Quest.Info.QuestNo] == 60201)
                GooglePlay.ReportProgress("ACHIEVEMENT_ID_15", cs_Quest);
            else if ((int)cs_Quest.i_questInfoArray[(int)Quest.Info.QuestNo] == 60202)
                GooglePlay.ReportProgress("ACHIEVEMENT_ID_16", cs_Quest);
            else if ((int)cs_Quest.i_questInfoArray[(int)Quest.Info.QuestNo] == 60211)
                GooglePlay.ReportProgress("ACHIEVEMENT_ID_17", cs_Quest);
            else if ((int)cs_Quest.i_questInfoArray[(int)Quest.Info.QuestNo] == 60212)
                GooglePlay.ReportProgress("ACHIEVEMENT_ID_18", cs_Quest);
        }
    }
}
