/*
 * Pressing this effect-screen button plays a click, swaps to the pressed sprite and lowers the
 * label; releasing restores both. A click calls V_OKButton on the NGUICard_Effect of the parent.
 */
using UnityEngine;

public class NGUICard_Effect_OKButton : MonoBehaviour
{
  //==========================================//
  //                 Field                    //
  //==========================================//
  //////////PrivateField
  private NGUICard_Effect cs_Effect;

  private UISprite ngui_Sprite;
  private UILabel ngui_Label;

  /// <summary>
  /// The label sits 5 up when released and 3 down when pressed, an 8 unit drop.
  /// </summary>
  private Vector2 v2_LabelOffPos = new Vector2(0, 5),
                  v2_LabelOnPos = new Vector2(0, -3);
  
  //==========================================//
  //                 Method                   //
  //==========================================//
  private void Awake()
  {
    cs_Effect = transform.parent.GetComponent<NGUICard_Effect>();
    ngui_Sprite = GetComponentInChildren<UISprite>();
    ngui_Label = GetComponentInChildren<UILabel>();
  }

  public void OnPress(bool b_isPressed)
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

  public void OnClick()
  {
    cs_Effect.V_OKButton();

    // On a first play the tutorial popup opens after the effect has handled the click.
    if(TitleManager.b_firstPlay)
    {
      Util.CreateNGUI.CS_TutorialPopUp(GameObject.Find("popUp_Panel"));
    }
  }
}
