/*
 * Builds one column of ship-line sprites from the title atlas, one per frame, placed 990 units
 * apart downward from y 495. Each sprite gets a NGUILogo_ShipsLine that carries this container's
 * top limit and a wrap distance equal to the column's total height.
 */
using UnityEngine;
using System.Collections;

public class NGUILogo_ShipsContainer : MonoBehaviour
{
//Variable
    public int i_spriteAmount;
    public float f_maxYPos;
    /// <summary>
    /// Static, so the atlas loaded by the first container is reused by every later one.
    /// </summary>
    static UIAtlas ngui_TitleAtlas;
    
    UIAtlas NGUI_TitleAtlas
    {
        get { if(ngui_TitleAtlas == null) ngui_TitleAtlas = Resources.Load<UIAtlas>("NGUI/00_titleInterface"); return ngui_TitleAtlas; }
    }
    
#region Unity Call Method
    IEnumerator Start()
    {
        Vector2 v2_SpritePos = Vector2.zero;

        for(int i=0; i<i_spriteAmount; i++)
        {
            UISprite ngui_ShipsSprite = NGUITools.AddSprite(gameObject, this.NGUI_TitleAtlas, "shipsLine_Sprite", 1);
            ngui_ShipsSprite.MakePixelPerfect();
            ngui_ShipsSprite.gameObject.name = ("shipsLine_Sprite");
            // i=0 gives 495, i=1 gives -495, i=2 gives -1485.
            v2_SpritePos.y = 495 - 990 * i;
            ngui_ShipsSprite.transform.localPosition = v2_SpritePos;
            
            NGUILogo_ShipsLine cs_ShipsLine = ngui_ShipsSprite.gameObject.AddComponent<NGUILogo_ShipsLine>();
            cs_ShipsLine.f_maxYPos = f_maxYPos;
            // Rewind equals count times 990: 2 sprites wrap by 1980 and any other count by 2970,
            // so a line passing the top reappears below the last one.
            if(i_spriteAmount == 2)
            { cs_ShipsLine.f_rewindAmount = 1980; }
            else
            { cs_ShipsLine.f_rewindAmount = 2970; }
            yield return 0;
        }
    }
#endregion <Unity Call Method>
    
    
#region Custom Method    
#endregion <Custom Method>    
}
