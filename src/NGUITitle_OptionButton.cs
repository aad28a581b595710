/*
 * Title-screen options button. It swaps between the optionOn and optionOff sprites on press and
 * release and plays the button sound on press. It moves no label, and a click goes to
 * TitleManager.V_OptionButton.
 */
using UnityEngine;

public class NGUITitle_OptionButton : MonoBehaviour
{
//Variable
    UISprite ngui_Sprite;
    
#region Unity Call Method
    void Awake()
    {
        ngui_Sprite = GetComponentInChildren<UISprite>();
    }
#endregion <Unity Call Method>
    
    
#region Custom Method    
    void OnPress(bool b_isPressed)
    {
        if(b_isPressed == true)
        {
            AudioManager.Instance.V_PlayClip(Lib.Aud.i_button);
            ngui_Sprite.spriteName = "optionOn_Button";
        }
        else
        {
            ngui_Sprite.spriteName = "optionOff_Button";
        }
    }
    
    void OnClick()
    {
        TitleManager.Instance.V_OptionButton();
    }
#endregion <Custom Method>    
}
