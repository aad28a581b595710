/*
 * Title-screen achievements button. At start it runs V_CheckQuest on every saved quest, counts
 * those whose status entry equals 1, and shows the arrow widget when that count is above zero,
 * except on a first play. Presses swap the sprite and shift the label, and a click goes to
 * TitleManager.V_AchievementsButton.
 */
using UnityEngine;

public class NGUITitle_AchievementsButton : MonoBehaviour
{
//Variable
    UISprite ngui_Sprite;
    NGUILabel_Localization cs_Label;
    UIWidget ngui_NewAchieveWidget;
    /// <summary>
    /// Counted once in Start; it is not refreshed when quests change later.
    /// </summary>
    int i_readyQuestCnt;
    
    /// <summary>
    /// The pressed label sits 6 units lower (y -4 against 2).
    /// </summary>
    Vector2 v2_LabelOnPos = new Vector2(30, -4);
    Vector2 v2_LabelOffPos = new Vector2(30, 2);
    
#region Unity Call Method
    void Awake()
    {
        ngui_Sprite = transform.FindChild("achievements_Sprite").GetComponent<UISprite>();
        cs_Label = transform.FindChild("achievements_Label").GetComponent<NGUILabel_Localization>();
        ngui_NewAchieveWidget = transform.FindChild("arrow_Widget").GetComponent<UIWidget>();
    }
    
    void Start()
    {
        // Hidden by default, so both the first-play case and a zero count leave the arrows off.
        ngui_NewAchieveWidget.alpha = 0;
        i_readyQuestCnt = 0;
        
        foreach(Quest cs_Quest in DataManager.CS_SavedQuestList)
        {
            // Runs before the status is read, so the count reflects the check done here.
            cs_Quest.V_CheckQuest();
            if((int)cs_Quest.i_questInfoArray[(int)Quest.Info.Status] == 1)
            { i_readyQuestCnt++; }
        }
        
        //첫플레이가 아닐 시
        if(!TitleManager.b_firstPlay)
        {
            //받을 퀘스트가 있으면 양 옆 화살표 켜짐.
            if(i_readyQuestCnt > 0)
            {
                ngui_NewAchieveWidget.alpha = 1;
            }
        }
    }
#endregion <Unity Call Method>
    
    
#region Custom Method    
    void OnPress(bool b_isPressed)
    {
        if(b_isPressed == true)
        {
            AudioManager.Instance.V_PlayClip(Lib.Aud.i_button);
            ngui_Sprite.spriteName = "achieveOn_Button";
            cs_Label.transform.localPosition = v2_LabelOnPos;
        }
        else
        {
            ngui_Sprite.spriteName = "achieveOff_Button";
            cs_Label.transform.localPosition = v2_LabelOffPos;
        }
    }
    
    void OnClick()
    {
        TitleManager.Instance.V_AchievementsButton();
    }
#endregion <Custom Method>    
}
