/*
 * Scrolls one sprite upward at 500 units per second once the shared static b_isActive flag is
 * raised, and moves it down by f_rewindAmount whenever it passes f_maxYPos, giving an endless
 * loop.
 */
using UnityEngine;
using System.Collections;

public class NGUILogo_ShipsLine : MonoBehaviour
{
//Variable
    public static bool b_isActive;
    public float f_maxYPos;
    public float f_rewindAmount;
    
#region Unity Call Method
    IEnumerator Start()
    {
        // Kept in a local copy, so any change made to localPosition elsewhere after start is
        // overwritten on the next frame.
        Vector2 v2_Pos = transform.localPosition;
        
        //isActive true일 때 까지 대기. logoPanel의 IE_ShowLogo 코루틴에서 처리.
        yield return new WaitUntil(()=> b_isActive == true);
        
        while(true)
        {
            v2_Pos.y += 500 * Time.deltaTime;
            transform.localPosition = v2_Pos;
            if(v2_Pos.y > f_maxYPos)
            {
                v2_Pos.y -= f_rewindAmount;
            }
            yield return 0;
        }
    }
#endregion <Unity Call Method>
    
    
#region Custom Method    
#endregion <Custom Method>    
}
