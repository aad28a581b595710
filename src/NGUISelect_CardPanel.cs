/*
 * Creates one card widget per saved card under the scroll view's grid. Sorting and level filtering
 * then act on those widgets. Order is expressed only through each card's GameObject name before
 * the grid is repositioned. After each change the scroll view is reset when the level filter
 * changed and only updated otherwise.
 */
using UnityEngine;

public class NGUISelect_CardPanel : MonoBehaviour
{
//Variable
    [HideInInspector] public int i_wantedCardLevel;
    /// <summary>
    /// Sized once in Awake from the saved-card count; V_InstantiateCards fills it index for index.
    /// </summary>
    [HideInInspector] public NGUI_Card[] cs_NGUICardArray;
    /// <summary>
    /// Start sets it false, so the first V_ArrangeCards call uses the 4-minus-level naming, and
    /// each call flips it afterwards.
    /// </summary>
    bool b_arrangeOrder;
    
    UIScrollView ngui_ScrollView;
    UIGrid ngui_Grid;
    
    bool b_resetPosition;
    /// <summary>
    /// Filter level used at the last update, compared with i_wantedCardLevel to decide whether the
    /// scroll view jumps back to its start.
    /// </summary>
    int i_wantedLevelCheck;
    
#region Unity Call Method
    void Awake()
    {
        cs_NGUICardArray = new NGUI_Card[DataManager.CS_SavedCardList.Count];
        
        ngui_ScrollView = transform.FindChild("card_ScrollView").GetComponent<UIScrollView>();
        ngui_Grid = transform.FindChild("card_ScrollView/card_Grid").GetComponent<UIGrid>();
    }
    
    void Start()
    {
        V_InstantiateCards();
        b_arrangeOrder = false;
        V_ArrangeCards();
    }
#endregion <Unity Call Method>
    
    
#region Custom Method
    void V_InstantiateCards()
    {
        i_wantedCardLevel = 0;
        
        for(int i=0; i<DataManager.CS_SavedCardList.Count; i+=1)
        {
            cs_NGUICardArray[i] = Util.CreateNGUI.CS_SelectCard(ngui_Grid.gameObject, DataManager.CS_SavedCardList[i]);
        }
    }
    
    public void V_ArrangeCards()
    {
        if(b_arrangeOrder == true)
        {
            foreach(NGUI_Card cs_NGUICard in cs_NGUICardArray)
            {
                // Name is level, then each skill number's distance from 60011, e.g. level 2 with
                // skills 60013 and 60011 gives "2_2_0".
                cs_NGUICard.gameObject.name = cs_NGUICard.CS_Card.i_cardInfoArray[(int)Lib.Card.Info.Lvl] 
                                            + "_" + Mathf.Abs(60011 - cs_NGUICard.CS_Card.i_skillNoArray[0]) 
                                            + "_" + Mathf.Abs(60011 - cs_NGUICard.CS_Card.i_skillNoArray[1]);
            }
        }
        else
        {
            foreach(NGUI_Card cs_NGUICard in cs_NGUICardArray)
            {
                // Here 4 minus level leads, e.g. level 3 with skills 60013 and 60011 gives
                // "1_60013_60011".
                cs_NGUICard.gameObject.name = Mathf.Abs(4 - cs_NGUICard.CS_Card.i_cardInfoArray[(int)Lib.Card.Info.Lvl]) 
                                            + "_" + cs_NGUICard.CS_Card.i_skillNoArray[0]
                                            + "_" + cs_NGUICard.CS_Card.i_skillNoArray[1];
            }
        }
        V_UpdateChanges();
        b_arrangeOrder = !b_arrangeOrder;
    }
    
    public void V_ShowCard()
    {
        if(i_wantedCardLevel == 0)
        {
            foreach(NGUI_Card cs_NGUICard in cs_NGUICardArray)
            {
                cs_NGUICard.gameObject.SetActive(true);
            }
        }
        else
        {
            foreach(NGUI_Card cs_NGUICard in cs_NGUICardArray)
            {
                // Exact level match only; every other card is deactivated.
                if(cs_NGUICard.CS_Card.i_cardInfoArray[(int)Lib.Card.Info.Lvl] == i_wantedCardLevel)
                {
                    cs_NGUICard.gameObject.SetActive(true);
                }
                else
                {
                    cs_NGUICard.gameObject.SetActive(false);
                }
            }
        }
        V_UpdateChanges();
    }
    
    void V_UpdateChanges()
    {
        // Equal levels mean a re-sort with the same filter, which keeps the scroll position; a new
        // filter jumps back to the start.
        if(i_wantedLevelCheck == i_wantedCardLevel)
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
        i_wantedLevelCheck = i_wantedCardLevel;
    }
#endregion <Custom Method>    
}
