/*
 * Gives the retry button the same press feedback as the OK button: a click sound, the pressed
 * sprite and a lowered label. A click calls V_RetryButton on the parent's NGUICard_Effect.
 */
using UnityEngine;

public class NGUICard_Effect_RetryButton : MonoBehaviour
{
  //==========================================//
  //                 Field                    //
  //==========================================//
  //////////PrivateField
  private NGUICard_Effect cs_Effect;

  private UISprite ngui_Sprite;
  private UILabel ngui_Label;
  private Vector2 v2_LabelOffPos = new Vector2(0, 5),
                  v2_LabelOnPos = new Vector2(0, -3);
  
  //==========================================//
  //                 Method                   //
  //==========================================//
  private void Awake()
  {
    // Needs NGUICard_Effect on the direct parent, and the first UISprite and UILabel found on this
    // object or its children become the button art and text.
    cs_Effect = transform.parent.GetComponent<NGUICard_Effect>();
    ngui_Sprite = GetComponentInChildren<UISprite>();
    ngui_Label = GetComponentInChildren<UILabel>();
  }

  private void OnPress(bool b_isPressed)
  {
    if(b_isPressed)
    {
      AudioManager.Instance.V_PlayClip(AudioManager.E_Index.button, Lib.Aud.f_button);

      ngui_Sprite.spriteName = "defaultOn_Button";
      ngui_Label.transform.localPosition = v2_LabelOnPos;
    }
    else
    {
      ngui_Sprite.spriteName = "defaultOff_Button";
      ngui_Label.transform.localPosition = v2_LabelOffPos;
    }
  }

  private void OnClick()
  {
    cs_Effect.V_RetryButton();
  }
}
