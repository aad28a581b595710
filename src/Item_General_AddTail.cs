/*
 * Pickup that lengthens the player when the player is inside its trigger: it plays the item sound,
 * adds i_addTailAmount to the head's pending joint count and destroys itself.
 */
using UnityEngine;

public class Item_General_AddTail : Item_General
{
    private void OnTriggerStay2D(Collider2D c2d_Col)
    {
        // 아직 충돌이 작용하지 않았고, 충돌체가 Player라면
        if (b_isActive == true && c2d_Col.gameObject.tag == Lib.Tag.s_player)
        {
            AudioManager.Instance.V_PlayClip(Lib.Aud.i_item, Lib.Aud.f_item);  // Item Sound
            V_AddTail();
            V_Destroy();
        }
    }

    private void V_AddTail()
    {
        b_isActive  =   false;

        // Player 추가 길이 +5
        Snake_Body_Head cs_Head =   PlayManager.Instance.cs_Player;
        // Adds to a pending count on the head instead of creating joints here.
        cs_Head.i_waitJointCnt  +=  Lib.Bal.i_addTailAmount;
    }
}
