/*
 * Coin pickup that plays the coin sound when the player touches it, adds coins to PlayManager's
 * total and destroys itself.
 */
using UnityEngine;

public class Item_General_Coin : Item_General
{
    public bool         b_isBigCoin     =   false;
    
    private void OnTriggerStay2D(Collider2D c2d_Col)
    {
        // 아직 충돌이 작용하지 않았고, 충돌체가 Player라면
        if (b_isActive == true && c2d_Col.gameObject.tag == Lib.Tag.s_player)
        {
            AudioManager.Instance.V_PlayClip(Lib.Aud.i_coin, Lib.Aud.f_coin);  // Item Sound
            V_AddCoin();
            V_Destroy();
        }
    }

    private void V_AddCoin()
    {
        // 충돌체크 false
        b_isActive  =   false;

        // A big coin adds i_coinsAmount and a normal coin adds i_coinAmount.
        if (b_isBigCoin == true)    PlayManager.Instance.i_coins    +=  Lib.Bal.i_coinsAmount;
        else                        PlayManager.Instance.i_coins    +=  Lib.Bal.i_coinAmount;
    }
}
