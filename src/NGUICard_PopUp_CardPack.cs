/*
 * A popup that confirms buying the selected card pack. It fades in on Start, and Yes and No act
 * only while b_isActive is set, so clicks during the fade-out are ignored. Yes checks the saved
 * card count against the limit and the coin balance against the pack price; passing both confirms
 * the pick, and failing either opens an info popup, where the coin popup offers the store. Every
 * fade-out ends by destroying the popup.
 */
using UnityEngine;
using System.Collections;

public class NGUICard_PopUp_CardPack : MonoBehaviour
{
  //==========================================//
  //                 Field                    //
  //==========================================//
  //////////PrivateField
  private UIWidget ngui_Widget;
  private bool b_isActive;

  //==========================================//
  //                 Method                   //
  //==========================================//
  private void Awake()
  {
    ngui_Widget = GetComponent<UIWidget>();
  }

  private void Start()
  {
    ngui_Widget.alpha = 0;
    StartCoroutine(IE_FadeEffect(true));
  }

  //팝업창의 Yes를 눌렀을 때
  public void V_YesButton()
  {
    if(b_isActive)
    {
      //한계를 넘지 않을 경우
      if(DataManager.CS_SavedCardList.Count <= Lib.Bal.i_maxSavedCard)
      {
        //돈이 충분할 경우
        if(Soomla.Store.StoreInventory.
            GetItemBalance("currency_coin") >= CardManager.Instance.cs_SelectedCardPack.i_price)
        {
          CardManager.Instance.V_PickConfirmed();
          StartCoroutine(IE_FadeEffect(false));
        }
        //돈이 부족할 경우
        else
        {
          //팝업창 생성하고 스토어로 가는 EventDelegate
          EventDelegate ed_Store = new EventDelegate(CardManager.Instance, "V_ToStore");
          Util.CreateNGUI.CS_InfoPopUp(GameObject.Find("popUp_Panel"), 50006, ed_Store);
        }
      }
      else 
      {
        Util.CreateNGUI.CS_InfoPopUp(GameObject.Find("popUp_Panel"), 50005, null);
      }
    }
  }

  /// <summary>
  /// Skips the active, limit and coin checks.
  /// </summary>
  public void V_YesButtonForTutorial()
  {
    CardManager.Instance.V_PickConfirmedForTutorial();
    StartCoroutine(IE_FadeEffect(false));
  }

  //팝업창의 No를 눌렀을 때
  public void V_NoButton()
  {
    if(b_isActive)
    {
      StartCoroutine(IE_FadeEffect(false));
    }
  }

  // 팝업창의 출력 코루틴
  public IEnumerator IE_FadeEffect(bool b_isIn)
  {
    if(b_isIn)
    {
      b_isActive = true;
      // b_isActive is checked each frame, so starting the opposite fade flips the flag and ends
      // the older loop.
      while(ngui_Widget.alpha < 1 && b_isActive)
      {
        ngui_Widget.alpha += 5 * Time.deltaTime;
        yield return 0;
      }
    }
    else 
    {
      b_isActive = false;
      while(ngui_Widget.alpha > 0 && (b_isActive == false))
      {
        ngui_Widget.alpha -= 5 * Time.deltaTime;
        yield return 0;
      }
      Destroy(this.gameObject);
    }
  }
}
