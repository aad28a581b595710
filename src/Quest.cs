using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

[System.Serializable]
public class Quest
{
    /*
       1 : achievementType ID
       2 : score to clear
       5 : achievementStatus when quest is mounted
       6 : quest status (0 = Not cleared / 1 = Cleared / 2 = Claimed)
     */
    public ObscuredInt[] i_questInfoArray = new ObscuredInt[7];
    public ObscuredBool b_isUploaded;

    public enum Info { QuestNo = 0, Status = 6 }    // slots of i_questInfoArray

    public void V_CheckQuest()
    {
        // A claimed quest (2) is left as is; otherwise the status can go back from 1 to 0 if
        // progress drops below the goal.
        if (i_questInfoArray[(int)Info.Status] != 2)
        {
            // Progress is the distance between the current achievement value and the value saved
            // when the quest was mounted; e.g. mounted at 40, now 65, goal 20 gives 25, which
            // clears it.
            if (Mathf.Abs(i_questInfoArray[5] - Util.Achievements.I_TypeStatus(i_questInfoArray[1], false)) < i_questInfoArray[2])
            {
                i_questInfoArray[(int)Info.Status] = 0;
            }
            else
            {
                i_questInfoArray[(int)Info.Status] = 1;
            }
        }
    }
}
