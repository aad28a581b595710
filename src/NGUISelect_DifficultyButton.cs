/*
 * One of several difficulty buttons, each keyed by i_level. The button matching
 * PlayManager.i_level shows the on sprite with its label lowered, and an on button turns itself
 * off once the shared level changes. A click saves the level to ObscuredPrefs and PlayManager.
 * Level 2 is refused with an info popup while SelectManager's normal score is below the hard
 * limit. On a first play the tutorial popup opens after any click, accepted or not.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class NGUISelect_DifficultyButton : MonoBehaviour
{
//Variable
    public int i_level;
    bool b_isClicked;
    
    UISprite ngui_Sprite;
    UILabel ngui_Label;
    
    Vector2 v2_LabelOnPos = new Vector2(0, -5);
    Vector2 v2_LabelOffPos = new Vector2(0, 3);
    
#region Unity Call Method
    void Awake()
    {
        ngui_Sprite = GetComponentInChildren<UISprite>();
        ngui_Label = GetComponentInChildren<UILabel>();
    }
    
    void Start()
    {
        if(PlayManager.i_level == i_level)
        {
            b_isClicked = true;
            ngui_Sprite.spriteName = "levelOn_Button";
            ngui_Label.transform.localPosition = v2_LabelOnPos;
        }
        else
        {
            b_isClicked = false;
            ngui_Sprite.spriteName = "levelOff_Button";
            ngui_Label.transform.localPosition = v2_LabelOffPos;
        }
    }
    
    void Update()
    {
        // Only the off transition is polled; turning on happens only in Start and OnClick.
        if(b_isClicked && PlayManager.i_level != i_level)
        {
            b_isClicked = false;
            ngui_Sprite.spriteName = "levelOff_Button";
            ngui_Label.transform.localPosition = v2_LabelOffPos;
        }
    }
#endregion <Unity Call Method>
    
    
#region Custom Method
    public void OnClick()
    {
        if(i_level == 2 && SelectManager.Instance.f_normalScore < Lib.Bal.i_hardLevelLimit) 
        {
            // A refused click plays no sound and leaves PlayManager.i_level and the prefs
            // unchanged.
            Util.CreateNGUI.CS_InfoPopUp(GameObject.Find("popUp_Panel"),50002,null);
        }
        else
        {
            AudioManager.Instance.V_PlayClip(Lib.Aud.i_button);

            ObscuredPrefs.SetInt(Lib.Pref.s_gameLevel, i_level);    
            PlayManager.i_level = i_level;
            b_isClicked = true;
            ngui_Sprite.spriteName = "levelOn_Button";
            ngui_Label.transform.localPosition = v2_LabelOnPos;
        }

        if(TitleManager.b_firstPlay)
        {
            Util.CreateNGUI.CS_TutorialPopUp(GameObject.Find("popUp_Panel"));            
        }
    }    
#endregion <Custom Method>
}
