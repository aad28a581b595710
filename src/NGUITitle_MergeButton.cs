/*
 * Title-screen merge menu button. OnPress plays the button sound, swaps to the on sprite and moves
 * the label from y 5 down to y -4. Release restores both, and a click calls
 * TitleManager.V_MergeButton.
 */
using UnityEngine;

public class NGUITitle_MergeButton : MonoBehaviour
{
//Variable
    UISprite ngui_Sprite;
    UILabel ngui_Label;
    Vector2 v2_LabelOffPos = new Vector2(0, 5);
    Vector2 v2_LabelOnPos = new Vector2(0, -4);
    
#region Unity Call Method
    void Awake()
    {
        ngui_Sprite = GetComponentInChildren<UISprite>();
        ngui_Label = GetComponentInChildren<UILabel>();
    }
#endregion <Unity Call Method>
    
    
#region Custom Method    
    /// <summary>
    /// Public, so it can be invoked directly as well as through NGUI's press message; every call
    /// with true plays the sound.
    /// </summary>
    public void OnPress(bool b_isPressed)
    {
        if(b_isPressed == true)
        {
            AudioManager.Instance.V_PlayClip(Lib.Aud.i_button);
            ngui_Sprite.spriteName = "menuOn_Button";
            ngui_Label.transform.localPosition = v2_LabelOnPos;
        }
        else
        {
            ngui_Sprite.spriteName = "menuOff_Button";
            ngui_Label.transform.localPosition = v2_LabelOffPos;
        }
    }
    
    public void OnClick()
    {
        TitleManager.Instance.V_MergeButton();
    }
#endregion <Custom Method>    
}
