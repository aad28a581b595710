/*
 * Plays the TweenWidth and TweenHeight on this object forward together when the logo panel calls
 * V_DiminishTween; the coroutine starts both and ends at once, without waiting for them to finish.
 */
using UnityEngine;
using System.Collections;

public class NGUILogo_LogoSprite : MonoBehaviour
{
//Variable
    
#region Unity Call Method
#endregion <Unity Call Method>
    
    
#region Custom Method    
    public void V_DiminishTween()
    {
        StartCoroutine(IE_DiminishTween());
    }
    
    IEnumerator IE_DiminishTween()
    {
        TweenWidth ngui_TweenWidth = GetComponent<TweenWidth>();
        TweenHeight ngui_TweenHeight = GetComponent<TweenHeight>();
        
        ngui_TweenWidth.Play(true);
        ngui_TweenHeight.Play(true);
        
        yield break;
    }
#endregion <Custom Method>    
}
