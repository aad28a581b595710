/*
 * Builds and filters the grid of saved cards on the merge screen. Start and V_ResetGrid create one
 * NGUI_Card per saved card and then sort them by renaming each card object with a key. V_ShowCard
 * is called from outside: it reads the level of a card already placed, shows only cards that match
 * it and i_wantedCardLevel, and hides cards already selected. V_UpdateChanges resets the scroll
 * only when the level filter really changed.
 */
using UnityEngine;

public class NGUIMerge_CardPanel : MonoBehaviour
{
  //==========================================//
  //                 Field                    //
  //==========================================//
  //////////PublicField
  [HideInInspector] public NGUI_Card[] cs_NGUICardArray;
  /// <summary>
  /// 0 means no wanted-level filter.
  /// </summary>
  [HideInInspector] public int i_wantedCardLevel;

  //////////PrivateField
  private int i_selectedCardLevel;
  /// <summary>
  /// Flips after each V_ArrangeCards call, so calls alternate between the two keys.
  /// </summary>
  private bool b_arrangeOrder;

  //===========================Component==================================//
  private UIScrollView ngui_ScrollView;
  private UIGrid ngui_Grid;

  //===========================Update Checker==================================//
  private bool b_resetPosition;
  /// <summary>
  /// Filter levels from the last V_UpdateChanges, used to tell whether the filter changed.
  /// </summary>
  private int i_selectedLevelCheck,
              i_wantedLevelCheck;
  
  //==========================================//
  //                 Method                   //
  //==========================================//
  private void Awake()
  {
    ngui_ScrollView = transform.FindChild("card_ScrollView").GetComponent<UIScrollView>();
    ngui_Grid = transform.FindChild("card_ScrollView/card_Grid").GetComponent<UIGrid>();
  }

  private void Start()
  {
    i_wantedCardLevel = 0;
    i_selectedCardLevel = 0;
    V_InstantiateCards();
    b_arrangeOrder = false;
    V_ArrangeCards();
  }

  //카드들을 카드 인벤에 세팅
  private void V_InstantiateCards()
  {
    // An empty save gives an empty array, and B_IsEmpty then returns true.
    cs_NGUICardArray = new NGUI_Card[DataManager.CS_SavedCardList.Count];
    for(int i = 0; i < cs_NGUICardArray.Length; i++)
    {
      cs_NGUICardArray[i] = Util.CreateNGUI.CS_MergeCard(ngui_Grid.gameObject, DataManager.CS_SavedCardList[i]);
    }
  }

  //그리드의 사이즈를 조정
  public void V_ResetGrid()
  {
    NGUITools.DestroyChildren(ngui_Grid.transform);
    V_InstantiateCards();
    // Clears the selected level but keeps i_wantedCardLevel.
    i_selectedCardLevel = 0;
    V_LevelControl();
    // Forcing false picks the level-descending key now and leaves the flag true for the next call.
    b_arrangeOrder = false;
    V_ArrangeCards();
  }

  //카드들을 원하는 기준으로 재정렬을 함
  public void V_ArrangeCards()
  {
    if(b_arrangeOrder)
    {
      foreach(NGUI_Card cs_Card in cs_NGUICardArray)
      {
        // The key is the level, then each skill's distance from 60011; a level 2 card with skills
        // 60011 and 60015 becomes "2_0_4".
        cs_Card.name =  cs_Card.CS_Card.i_cardInfoArray[(int)Lib.Card.Info.Lvl] + "_" +
                        System.Math.Abs(60011 - cs_Card.CS_Card.i_skillNoArray[0]) + "_" +
                        System.Math.Abs(60011 - cs_Card.CS_Card.i_skillNoArray[1]);
      }
    }
    else
    {
      foreach(NGUI_Card cs_Card in cs_NGUICardArray)
      {
        // The key is 4 minus the level, then the raw skills; a level 3 card with 60012 and 0
        // becomes "1_60012_0".
        cs_Card.name =  System.Math.Abs(4 - cs_Card.CS_Card.i_cardInfoArray[(int)Lib.Card.Info.Lvl]) + "_" +
                        cs_Card.CS_Card.i_skillNoArray[0] + "_" +
                        cs_Card.CS_Card.i_skillNoArray[1];
      }
    }
    V_UpdateChanges();
    b_arrangeOrder = !b_arrangeOrder;
  }

  //현재 선택된 카드의 레벨을 넣어줌
  private void V_SetLevel()
  {
    // Card1 wins when both slots are filled, and 0 means no selected filter.
    if(MergeManager.Instance.cs_SelectPanel.cs_Card1 != null)
    {
      i_selectedCardLevel = MergeManager.Instance.cs_SelectPanel.cs_Card1.i_cardInfoArray[(int)Lib.Card.Info.Lvl];
    }
    else if(MergeManager.Instance.cs_SelectPanel.cs_Card2 != null)
    {
      i_selectedCardLevel = MergeManager.Instance.cs_SelectPanel.cs_Card2.i_cardInfoArray[(int)Lib.Card.Info.Lvl];
    }
    else
    {
      i_selectedCardLevel = 0;
    }
  }

  //레벨에 맞게 카드들을 띄우거나 숨김
  private void V_LevelControl()
  {
    //0, 0
    if(i_selectedCardLevel == 0 && i_wantedCardLevel == 0)
    {
      // If both levels are 0, all cards show. If one is 0, cards of the other level show. Equal
      // levels show that level.
      foreach(NGUI_Card cs_Card in cs_NGUICardArray)
      {
        cs_Card.gameObject.SetActive(true);
      }
    }
    else if(i_selectedCardLevel == 0)
    {
      foreach(NGUI_Card cs_Card in cs_NGUICardArray)
      {
        if(cs_Card.CS_Card.i_cardInfoArray[(int)Lib.Card.Info.Lvl] == i_wantedCardLevel)
        {
          cs_Card.gameObject.SetActive(true);
        }
        else
        {
          cs_Card.gameObject.SetActive(false);
        }
      }
    }
    else if(i_wantedCardLevel == 0)
    {
      foreach(NGUI_Card cs_Card in cs_NGUICardArray)
      {
        if(cs_Card.CS_Card.i_cardInfoArray[(int)Lib.Card.Info.Lvl] == i_selectedCardLevel)
        {
          cs_Card.gameObject.SetActive(true);
        }
        else
        {
          cs_Card.gameObject.SetActive(false);
        }
      }
    }
    else if(i_selectedCardLevel == i_wantedCardLevel)
    {
      foreach(NGUI_Card cs_Card in cs_NGUICardArray)
      {
        if(cs_Card.CS_Card.i_cardInfoArray[(int)Lib.Card.Info.Lvl] == i_selectedCardLevel)
        {
          cs_Card.gameObject.SetActive(true);
        }
        else
        {
          cs_Card.gameObject.SetActive(false);
        }
      }
    }
    else
    {
      // Two different nonzero levels can't both match, so every card is hidden, for example a
      // selected 2 with a wanted 3.
      foreach(NGUI_Card cs_Card in cs_NGUICardArray)
      {
        cs_Card.gameObject.SetActive(false);
      }
    }
  }

  //선택된 카드는 숨김처리를 함
  private void V_HideSelectedCard()
  {
    // Only hides cards, so it relies on V_LevelControl running first.
    if(MergeManager.Instance.cs_SelectPanel.cs_Card1 != null)
    {
      foreach(NGUI_Card cs_Card in cs_NGUICardArray)
      {
        // Matches by reference to the same Snake_Card and stops at the first hit.
        if(cs_Card.CS_Card == MergeManager.Instance.cs_SelectPanel.cs_Card1)
        {
          cs_Card.gameObject.SetActive(false);
          break;
        }
      }

      // With only one placed card of level 1, every card that shares its first skill number is
      // hidden as well.
      if((MergeManager.Instance.cs_SelectPanel.cs_Card1.i_cardInfoArray[(int)Lib.Card.Info.Lvl] == 1)
          && MergeManager.Instance.cs_SelectPanel.cs_Card2 == null)
      {
        foreach(NGUI_Card cs_Card in cs_NGUICardArray)
        {
          if(cs_Card.CS_Card.i_skillNoArray[0] == 
              MergeManager.Instance.cs_SelectPanel.cs_Card1.i_skillNoArray[0])
          {
            cs_Card.gameObject.SetActive(false);
          }
        }
      }
    }

    if(MergeManager.Instance.cs_SelectPanel.cs_Card2 != null)
    {
      foreach(NGUI_Card cs_Card in cs_NGUICardArray)
      {
        if(cs_Card.CS_Card == MergeManager.Instance.cs_SelectPanel.cs_Card2)
        {
          cs_Card.gameObject.SetActive(false);
          break;
        }
      }

      if((MergeManager.Instance.cs_SelectPanel.cs_Card2.i_cardInfoArray[(int)Lib.Card.Info.Lvl] == 1)
          && MergeManager.Instance.cs_SelectPanel.cs_Card1 == null)
      {
        foreach(NGUI_Card cs_Card in cs_NGUICardArray)
        {
          if(cs_Card.CS_Card.i_skillNoArray[0] == 
              MergeManager.Instance.cs_SelectPanel.cs_Card2.i_skillNoArray[0])
          {
            cs_Card.gameObject.SetActive(false);
          }
        }
      }
    }

    // Null material slots are skipped.
    foreach(Snake_Card cs_Card in MergeManager.Instance.cs_SelectPanel.cs_MaterialCardArray)
    {
      if(cs_Card != null)
      {
        foreach(NGUI_Card cs_NGUICard in cs_NGUICardArray)
        {
          if(cs_NGUICard.CS_Card == cs_Card)
          {
            cs_NGUICard.gameObject.SetActive(false);
            break;
          }
        }
      }
    }
  }

  //외부에서 불러오는 카드 보여주는 함수
  public void V_ShowCard()
  {
    // The order matters: the level is read before filtering, and hiding follows the filter that
    // turns cards back on.
    V_SetLevel();
    V_LevelControl();
    V_HideSelectedCard();
    V_UpdateChanges();
  }

  //Grid와 ScrollView를 업데이트 해줌
  private void V_UpdateChanges()
  {
    //Reposition할지 결정
    if(i_selectedLevelCheck == i_selectedCardLevel && i_wantedLevelCheck == i_wantedCardLevel)
    {
      // A swapped pair counts as unchanged; selected 2 and wanted 0 followed by 0 and 2 still
      // shows only level 2.
      b_resetPosition = false;
    }
    else if((i_selectedLevelCheck == i_wantedCardLevel) && (i_wantedLevelCheck == i_selectedCardLevel))
    {
      b_resetPosition = false;
    }
    else
    {
      b_resetPosition = true;
    }

    ngui_Grid.Reposition();

    if(b_resetPosition)
    {
      ngui_ScrollView.ResetPosition();
    }
    else
    {
      ngui_ScrollView.UpdatePosition();
    }
    // Stored last so the next call compares against this filter.
    i_selectedLevelCheck = i_selectedCardLevel;
    i_wantedLevelCheck = i_wantedCardLevel;
  }

  /// <summary>
  /// A card hidden by either filter counts as absent.
  /// </summary>
  public bool B_IsEmpty
  {
    get
    {
      for(int i = 0; i < cs_NGUICardArray.Length; i++)
      {
        if(cs_NGUICardArray[i].gameObject.activeInHierarchy)
        {
          return false;
        }
      }
      return true;
    }
  }
}
