/*
 * Back button on the select screen: it swaps its child sprite between the pressed and released
 * images and plays the button sound on press. A click is passed to SelectManager.V_BackButton.
 */
using UnityEngine;

public class NGUISelect_BackButton : MonoBehaviour
{
//Variable
    UISprite ngui_Sprite;
    
#region Unity Call Method
    void Awake()
    {
        ngui_Sprite = transform.FindChild("back_Sprite").GetComponent<UISprite>();
    }    
#endregion <Unity Call Method>
    
    
#region Custom Method    
    /// <summary>
    /// NGUI sends OnPress(true) on touch down and OnPress(false) on release, so the sound plays
    /// once per press.
    /// </summary>
    void OnPress(bool b_isPressed)
    {
        if(b_isPressed == true)
        {
            AudioManager.Instance.V_PlayClip(Lib.Aud.i_button);
            ngui_Sprite.spriteName = "blackBackOn_Button";
        }
        else
        {
            ngui_Sprite.spriteName = "blackBackOff_Button"; 
        }
    }
    
    void OnClick()
    {
        SelectManager.Instance.V_BackButton();
    }
#endregion <Custom Method>    
}
