/*
 * Runs the logo intro as a chain of coroutines, each starting the next, so only V_StartLogo needs
 * an outside call. The show stage flashes a light sprite and recolours the background. It then
 * raises the static NGUILogo_ShipsLine.b_isActive flag so the ship lines start scrolling, starts
 * the BGM and the logo tweens, and grows the bombs widget. It waits briefly for Google Play, then
 * blinks a prompt until b_isTouched is set from outside. After that the logo is blown up and
 * faded, and LogoManager loads the title.
 */
using UnityEngine;
using System.Collections;

public class NGUILogo_LogoPanel : MonoBehaviour
{
//Variable
    [HideInInspector] public bool b_isTouched;
    
#region Unity Call Method
#endregion <Unity Call Method>
    
    
#region Custom Method     
    public void V_StartLogo()
    {
        StartCoroutine(IE_ShowLogo());
    }
    
    IEnumerator IE_ShowLogo()
    {
        UISprite ngui_LightSprite = transform.FindChild("light_Sprite").GetComponent<UISprite>();
        UISprite ngui_BackgroundSprite = transform.FindChild("background_Sprite").GetComponent<UISprite>();
        UISprite ngui_LogoSprite = transform.FindChild("logo_Sprite").GetComponent<UISprite>();
        UIWidget ngui_ShipsLinesWidget = transform.FindChild("shipsBackground_Widget").GetComponent<UIWidget>();
        UIWidget ngui_BombsWidget = transform.FindChild("bombs_Widget").GetComponent<UIWidget>();
        
        
        yield return Coroutine.HalfSecond;  //0.5초 대기
        
        // Rises at 10 per second, so the flash reaches full alpha in about 0.1 s; the fade below
        // drops at 1 per second and takes about 1 s.
        while(ngui_LightSprite.alpha < 1)
        {
            ngui_LightSprite.alpha += 10 * Time.deltaTime;
            yield return 0;
        }
        ngui_BackgroundSprite.color = new Color32(247,181,44,255);  //배경 바뀜
        ngui_ShipsLinesWidget.alpha =  1;  //배경 비행선선 나옴
        // Static flag read by every ship line's WaitUntil; lines created earlier stay still until
        // this point.
        NGUILogo_ShipsLine.b_isActive = true;
        
        
        while(ngui_LightSprite.alpha > 0)
        {
            ngui_LightSprite.alpha -= 1 * Time.deltaTime; //1초
            yield return 0;
        }
        AudioManager.Instance.V_PlayGameBGM(Lib.Aud.s_arcadeFunk);  //BGM
        ngui_LogoSprite.GetComponent<NGUILogo_LogoSprite>().V_DiminishTween();  //tween으로 작아지는 애니메이션.
        ngui_LogoSprite.alpha = 1;
        yield return Coroutine.TenthASecond;
        
        
        Vector2 v2_BombsScale = Vector2.zero;
        ngui_BombsWidget.transform.localScale = v2_BombsScale;  //폭탄 켜짐. 
        ngui_BombsWidget.alpha = 1;
        // Both axes grow 5 per second and are clamped at 0.9, so x lands exactly on 0.9 and the
        // loop ends after about 0.18 s.
        while(ngui_BombsWidget.transform.localScale.x < 0.9f)
        {
            v2_BombsScale.y = Mathf.Clamp(v2_BombsScale.y + 5 * Time.deltaTime, 0, 0.9f);
            v2_BombsScale.x = Mathf.Clamp(v2_BombsScale.x + 5 * Time.deltaTime, 0, 0.9f);
            ngui_BombsWidget.transform.localScale = v2_BombsScale;
            yield return 0;
        }
        
        //로그인 했거나, 첫 플레이어의 경우는 구글에 연결될 시간을 벌어준다. 3초 이상 지나면 그냥 회피.
        if(CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool(Lib.Pref.s_hasLoggedIn, false) || TitleManager.b_firstPlay)
        {
            float f_timer = Time.time;
            // Time.time is scaled game time, so this 3-second cap stretches if Time.timeScale is
            // lowered.
            while(!GooglePlay.isInitialized && (Time.time - f_timer) < 3.0f)
            { yield return 0;}
        }
        
        StartCoroutine(IE_TouchReady());
        yield break;
    }
    
    IEnumerator IE_TouchReady()
    {
        NGUILabel_Localization cs_tabLabel = transform.FindChild("tabMsg_Label").GetComponent<NGUILabel_Localization>();
        
        LogoManager.Instance.b_isReady = true;
        float f_tabAlpha = 1;
        while(!b_isTouched)
        {
            // |a - 1| toggles between 1 and 0; starting from 1 the label goes 0, 1, 0, … each half
            // second.
            f_tabAlpha = Mathf.Abs(f_tabAlpha - 1);
            cs_tabLabel.alpha = f_tabAlpha;
            yield return Coroutine.HalfSecond;
        }
        // Hides the label whichever half of the blink the touch landed in.
        cs_tabLabel.alpha = 0;
        StartCoroutine(IE_FadeLogo());
        yield break;
    }
    
    IEnumerator IE_FadeLogo()
    {
        UISprite ngui_LogoSprite = transform.FindChild("logo_Sprite").GetComponent<UISprite>();
        NGUILogo_BombsWidget cs_NGUIBomb = transform.FindChild("bombs_Widget").GetComponent<NGUILogo_BombsWidget>();
        
        cs_NGUIBomb.V_DisengageBombs();
        yield return Coroutine.HalfSecond;
        
        // Grows 10 per second and starts fading only after x passes 4, then loses 5 alpha per
        // second; from scale 1 that is about 0.3 s of growth and 0.2 s of fade.
        Vector2 v2_LogoScale = ngui_LogoSprite.transform.localScale;
        while(ngui_LogoSprite.alpha > 0)
        {
            v2_LogoScale.x += 10 * Time.deltaTime;
            v2_LogoScale.y += 10 * Time.deltaTime;
            ngui_LogoSprite.transform.localScale = v2_LogoScale;
            if(v2_LogoScale.x > 4) ngui_LogoSprite.alpha -= 5 * Time.deltaTime;
            yield return 0;
        }
        // Reached only once alpha is 0 or below, so the title loads after the logo has fully
        // vanished.
        LogoManager.Instance.V_LoadTitle();
        yield break;
    }

#endregion <Custom Method>    
}
