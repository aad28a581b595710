/*
 * A Yes or No button in the card pack popup. Pressing plays a click, swaps the sprite and lowers
 * the label. A click calls V_YesButton or V_NoButton on the parent popup, chosen by b_isYes.
 */
using UnityEngine;

public class NGUICard_PopUp_CardPackButton : MonoBehaviour
{
  //==========================================//
  //                 Field                    //
  //==========================================//
  //////////PublicField
  public bool b_isYes;

  //////////PrivateField
  private UISprite ngui_Sprite;
  private UILabel ngui_Label;
  private Vector2 v2_LabelOffPos = new Vector2(0, 5),
                  v2_LabelOnPos = new Vector2(0, -3);
  
  //==========================================//
  //                 Method                   //
  //==========================================//
  private void Awake()
  {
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

  /// <summary>
  /// The popup is looked up on the direct parent at each click, so the button must stay its direct
  /// child.
  /// </summary>
  private void OnClick()
  {
    if(b_isYes)
    {
      transform.parent.GetComponent<NGUICard_PopUp_CardPack>().V_YesButton();
    }
    else
    {
      transform.parent.GetComponent<NGUICard_PopUp_CardPack>().V_NoButton();
    }
  }

  /// <summary>
  /// Always calls the tutorial Yes, whatever b_isYes says.
  /// </summary>
  public void OnClickForTutorial()
  {
    transform.parent.GetComponent<NGUICard_PopUp_CardPack>().V_YesButtonForTutorial();
  }
}
