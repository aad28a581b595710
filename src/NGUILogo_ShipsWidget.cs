/*
 * Spawns 15 ship-line containers on a diagonal, one every three frames, and sets for each how many
 * sprites it holds and the height at which its lines wrap.
 */
using UnityEngine;
using System.Collections;

public class NGUILogo_ShipsWidget : MonoBehaviour
{
//Variable
    
#region Unity Call Method
    IEnumerator Start()
    {
        Vector2 v2_ContainerPos = new Vector2(-700f, 700f);
        
        for(int i=0; i<15; i+=1)
        {
            GameObject go_ShipsContainer = NGUITools.AddChild(gameObject);
            go_ShipsContainer.name = "shipsLine_Container";
            // 좌상 -700, 700 부터, 한 번에 +100, -100만큼 이동. 총 15개의 Container
            v2_ContainerPos.x = -700 + 100 * i;
            v2_ContainerPos.y = 700 - 100 * i;
            go_ShipsContainer.transform.localPosition = v2_ContainerPos;
            NGUILogo_ShipsContainer cs_ShipsContainer = go_ShipsContainer.AddComponent<NGUILogo_ShipsContainer>();  //NGUILogo_ShipsContainer 생성
            //i가 5에서 9까지는 스프라이트 3개 생성.
            if(i>4 && i<10)
            {
                cs_ShipsContainer.i_spriteAmount = 3;
            }
            else
            {
                cs_ShipsContainer.i_spriteAmount = 2;
            }
            
            //i 하나당 maxYpos를 100 단위로 증가시킨다.
            if(i < 10)
            { cs_ShipsContainer.f_maxYPos = 495 + (100 * i); }
            else
            { cs_ShipsContainer.f_maxYPos = 85 + (100 * i); }
            
            // Spreads container creation over frames; each container's own Start also yields once
            // per sprite.
            yield return 0;
            yield return 0;
            yield return 0;
        }
        
        yield break;
    }
#endregion <Unity Call Method>
    
    
#region Custom Method    
#endregion <Custom Method>    
}
