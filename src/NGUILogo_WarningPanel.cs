using UnityEngine;
using System.Collections;

/// <summary>
/// Fades the data warning in, runs the asset and setup steps, holds 2.5 s, fades out, then shows
/// the logo.
/// </summary>
public class NGUILogo_WarningPanel : MonoBehaviour
{
//Variable
    float f_warningOnTime;
    
#region Unity Call Method
    void Start()
    {
        f_warningOnTime = 2.5f;
        StartCoroutine(IE_ShowWarning());
    }
#endregion <Unity Call Method>
    
    
#region Custom Method    
    IEnumerator IE_ShowWarning()
    {
        UIWidget ngui_WarningWidget = transform.FindChild("dataWarning_Widget").GetComponent<UIWidget>();
        
        while(ngui_WarningWidget.alpha < 1)
        {
            ngui_WarningWidget.alpha += 2 * Time.deltaTime;
            yield return 0;
        }
        
        // Runs only after the fade-in has finished. This order comes first because the logo panel
        // reads TitleManager.b_firstPlay, which V_CheckFirstPlay sets.
        LogoManager.Instance.V_InitializeAssets();
        LogoManager.Instance.V_CheckFirstPlay();
        LogoManager.Instance.V_InitializeSetUp();
        
        yield return new WaitForSeconds(f_warningOnTime);
        
        while(ngui_WarningWidget.alpha > 0)
        {
            ngui_WarningWidget.alpha -= 2 * Time.deltaTime;
            yield return 0;
        }
        //로그인 했거나, 첫 플레이어의 경우는 구글 연결 시도. (구글 연결이 좀 느림.)
        if(CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool(Lib.Pref.s_hasLoggedIn, false) || TitleManager.b_firstPlay)
        {
            // Authentication starts here so the logo panel can wait up to 3 s for it to complete.
            GooglePlay.Authenticate();
        }
        
        LogoManager.Instance.V_ShowLogo();
        yield break;
    }
#endregion <Custom Method>    
}
