/*
 * Free-coin button with a countdown. At start it is destroyed when DataManager.DT_CurrentTime
 * equals DateTime.MinValue. Otherwise it reads the next gift time from ObscuredPrefs and either
 * enables itself, or disables itself and shows an hh:mm:ss countdown until that time. A click
 * stores a new gift time i_freeCoinTime hours ahead, restarts the countdown and calls
 * TitleManager.V_AdvertisementButton. V_SetState sets the look and clickability.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using System;

public class NGUITitle_FreeButton : MonoBehaviour
{
//Variable
    bool b_isActive;
    Collider c_Collider;
    TweenScale ngui_TweenScale;
    UISprite ngui_Sprite;
    NGUILabel_Localization cs_Label;
    Vector2 v2_LabelOnPos = new Vector2(30, -4);
    Vector2 v2_LabelOffPos = new Vector2(30, 2);
    
#region Unity Call Method
    void Awake()
    {
        c_Collider = GetComponent<Collider>();
        ngui_TweenScale = GetComponent<TweenScale>();
        ngui_Sprite = GetComponentInChildren<UISprite>();
        cs_Label = GetComponentInChildren<NGUILabel_Localization>();
    }

    void Start()
    {
        if(DataManager.DT_CurrentTime != DateTime.MinValue) StartCoroutine(IE_TimeCnt());
        else Destroy(gameObject);
    }
#endregion <Unity Call Method>
    
    
#region Custom Method    
    IEnumerator IE_TimeCnt()
    {
        // A missing key falls back to MinValue's string, which makes the difference negative, so
        // the gift is ready at once.
        DateTime dt_NextGiftTime = Convert.ToDateTime(ObscuredPrefs.GetString(Lib.Pref.s_nextGiftTime, DateTime.MinValue.ToString()));
        TimeSpan ts_Time = dt_NextGiftTime - DataManager.DT_CurrentTime;
        // Hours include whole days, e.g. 1 day 2 h 5 m 9 s shows "26:05:09".
        string s_time = string.Format("{0:D2}:{1:D2}:{2:D2}", ts_Time.Days*24 + ts_Time.Hours, ts_Time.Minutes, ts_Time.Seconds);
        
        if(ts_Time.TotalSeconds <= 0)
        {
            b_isActive = true;
            V_SetState();
        }
        else
        {
            b_isActive = false;
            V_SetState();
            
            cs_Label.V_SetText(s_time);
            while(ts_Time.TotalSeconds > 0)
            {
                // ts_check is how far the remaining time has dropped since the last label update;
                // text and ts_Time refresh only once that exceeds one second. The loop relies on
                // DT_CurrentTime advancing, which this coroutine never does.
                TimeSpan ts_check = ts_Time - (dt_NextGiftTime - DataManager.DT_CurrentTime);
                if(ts_check.TotalMilliseconds > 1000)
                {
                    ts_Time = dt_NextGiftTime - DataManager.DT_CurrentTime;
                    s_time = string.Format("{0:D2}:{1:D2}:{2:D2}", ts_Time.Days*24 + ts_Time.Hours, ts_Time.Minutes, ts_Time.Seconds);
                    cs_Label.V_SetText(s_time);
                }
                
                yield return 0;
            }
            
            b_isActive = true;
            V_SetState();
        }
        yield break;
    }
    
    void OnPress(bool b_isPressed)
    {
        if(b_isPressed == true)
        {
            AudioManager.Instance.V_PlayClip(Lib.Aud.i_button);
            ngui_Sprite.spriteName = "freeCoinOn_Button";
            cs_Label.transform.localPosition = v2_LabelOnPos;
        }
        else
        {
            ngui_Sprite.spriteName = "freeCoinOff_Button";
            cs_Label.transform.localPosition = v2_LabelOffPos;
        }
    }
    
    void OnClick()
    {
        ObscuredPrefs.SetString(Lib.Pref.s_nextGiftTime,DataManager.DT_CurrentTime.AddHours(Lib.Bal.i_freeCoinTime).ToString());
        // The restarted countdown reads back the time just stored and disables the button until it
        // elapses.
        StartCoroutine(IE_TimeCnt());
        
        TitleManager.Instance.V_AdvertisementButton();
    }
    
    void V_SetState()
    {
        // Before tutorial step 14 on a first play the button looks active with its tween stopped,
        // and the collider keeps whatever state it had.
        if(TitleManager.b_firstPlay && NGUIPopUp_Tutorial.I_StepIndex < 14)
        {
            ngui_TweenScale.enabled = false;
            ngui_Sprite.alpha = 1;
            cs_Label.alpha = 1;
            cs_Label.V_SetTextNo(40004);
        }
        else
        {
            if(b_isActive)
            {
                c_Collider.enabled = true;
                ngui_TweenScale.Play(true);
                ngui_Sprite.alpha = 1;
                cs_Label.alpha = 1;
                cs_Label.V_SetTextNo(40004);
            }
            else
            {
                c_Collider.enabled = false;
                ngui_TweenScale.enabled = false;
                ngui_Sprite.alpha = 0.5f;
                cs_Label.alpha = 0.5f;
                // Disabling the tween leaves the scale wherever the tween stopped, so it is reset
                // here.
                transform.localScale = Vector2.one;
            }
        }
    }
#endregion <Custom Method>    
}
