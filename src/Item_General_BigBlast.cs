/*
 * Pickup that, once touched by the player, plays the item sound, creates i_bigBombAmount bombs at
 * its own position and destroys itself.
 */
using UnityEngine;

public class Item_General_BigBlast : Item_General
{
    private void OnTriggerStay2D(Collider2D c2d_Col)
    {
        // 아직 충돌이 작용하지 않았고, 충돌체가 Player라면
        if (b_isActive == true && c2d_Col.gameObject.tag == Lib.Tag.s_player)
        {
            AudioManager.Instance.V_PlayClip(Lib.Aud.i_item, Lib.Aud.f_item);  // Item Sound
            V_BigBlast();
            V_Destroy();
        }
    }

    private void V_BigBlast()
    {
        b_isActive  =   false;

        // Every bomb is created at the same position with the same arguments.
        for (int i = 0; i < Lib.Bal.i_bigBombAmount; i++)
        {
            Util.CreateObject.CS_Bomb(transform.position, 1, 2.5f, 1);
        }
    }
}
