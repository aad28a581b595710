/*
 * Shows or hides a card widget through its alpha and gives the card to draw to the NGUI_Card on
 * the same object; a click opens an info popup for whatever card NGUI_Card holds then.
 */
using UnityEngine;


public class NGUICard_Effect_CardWidget : MonoBehaviour
{
  //==========================================//
  //                 Field                    //
  //==========================================//
  //////////PrivateField
  private UIWidget ngui_Widget;
  private NGUI_Card cs_NGUICard;

  //==========================================//
  //                 Method                   //
  //==========================================//
  private void Awake()
  {
    ngui_Widget = GetComponent<UIWidget>();
    cs_NGUICard = GetComponent<NGUI_Card>();
  }

  public void V_HideCard()
  {
    ngui_Widget.alpha = 0;
  }

  //앞면을 보여줌
  public void V_ShowFront(Snake_Card cs_TargetCard)
  {
    ngui_Widget.alpha = 1;
    // Assigning CS_Card draws the front, and V_ShowBack asks NGUI_Card for the back.
    cs_NGUICard.CS_Card = cs_TargetCard;
  }

  //뒷면을 보여줌
  public void V_ShowBack()
  {
    ngui_Widget.alpha = 1;
    cs_NGUICard.V_ShowBack();
  }

  private void OnClick()
  {
    Util.CreateNGUI.CS_CardInfoPopUp(GameObject.Find("popUp_Panel"), cs_NGUICard.CS_Card);
  }
}
