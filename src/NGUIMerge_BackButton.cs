/*
 * While pressed, swaps the back_Sprite child between its on and off art with a click sound; a
 * click calls MergeManager's V_BackButton.
 */
using UnityEngine;

public class NGUIMerge_BackButton : MonoBehaviour
{
  //==========================================//
  //                 Field                    //
  //==========================================//
  //////////PrivateField
  private UISprite ngui_Sprite;
  
  //==========================================//
  //                 Method                   //
  //==========================================//
  private void Awake()
  {
    // The child sprite is the one that changes, not a sprite on this object.
    ngui_Sprite = transform.FindChild("back_Sprite").GetComponent<UISprite>();
  }

  public void OnPress(bool b_isPressed)
  {
    if(b_isPressed)
    {
      AudioManager.Instance.V_PlayClip(AudioManager.E_Index.button, Lib.Aud.f_button);

      ngui_Sprite.spriteName = "blackBackOn_Button";
    }
    else
    {
      ngui_Sprite.spriteName = "blackBackOff_Button";
    }
  }

  public void OnClick()
  {
    MergeManager.Instance.V_BackButton();
  }
}
