/*
 * Polls SelectManager.cs_Card each frame to keep this card's selection mark in step. The mark
 * sprite is created on first selection and then shown or hidden through its alpha. The card's
 * collider is off while it is selected and back on once another card is chosen.
 */
using UnityEngine;

public class NGUISelect_Card : MonoBehaviour
{
//Variable
    NGUI_Card cs_NGUICard;
    UISprite ngui_SelectMarkSprite;
    Collider c_Collider;
    
#region Unity Call Method
    void Awake()
    {
        cs_NGUICard = GetComponent<NGUI_Card>();
        c_Collider = GetComponent<Collider>();
    }
    
    void Update()
    {
        // Compares against the card data this widget wraps.
        if(SelectManager.cs_Card == cs_NGUICard.CS_Card)
        {
            if(ngui_SelectMarkSprite)
            {
                // The alpha test stops the branch from rewriting the collider and alpha every
                // frame once the mark is already shown.
                if(ngui_SelectMarkSprite.alpha < 1)
                {
                    c_Collider.enabled = false;
                    ngui_SelectMarkSprite.alpha = 1;
                }
            }
            else
            {
                V_CreateSelectMark();
                c_Collider.enabled = false;
            }
        }
        else
        {
            if(ngui_SelectMarkSprite && ngui_SelectMarkSprite.alpha > 0)
            {
                c_Collider.enabled = true;
                ngui_SelectMarkSprite.alpha = 0;
            }
        }
    }
#endregion <Unity Call Method>

    
#region Custom Method
    void OnClick()
    {
        SelectManager.Instance.V_CardButton(cs_NGUICard.CS_Card);
    }    
    
    void V_CreateSelectMark()
    {
        // Takes the atlas from the card's own child sprite and adds the mark at depth 2.
        ngui_SelectMarkSprite = NGUITools.AddSprite(gameObject, transform.FindChild("card_Sprite").GetComponent<UISprite>().atlas, "selectMark_Sprite", 2);
        ngui_SelectMarkSprite.MakePixelPerfect();
        ngui_SelectMarkSprite.gameObject.name = ("selectMark_Sprite");
    }
#endregion <Custom Method>    
}
