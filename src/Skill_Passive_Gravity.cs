/*
 * Passive skill that pulls nearby items toward the player's head. On every frame Update scans the
 * active items and starts IE_PullItem on each one that is not already being pulled and lies within
 * (value difference) × 0.1 units of this object, so a difference of 30 gives 3 units. The
 * b_isPulled flag stops a second coroutine from starting for the same item.
 */
using UnityEngine;
using System.Collections;

public class Skill_Passive_Gravity : Skill
{
    /*========================
     *수동 기술 - 인력
     *Target - 플레이어
     *========================*/
    #region UPDATE
    private void Start()
    {
        V_SetButton();
    }
    private void Update()
    {
        foreach (Item_General cs_Item in PlayManager.Instance.cs_ItemManager.cs_ActiveItemList)
        {
            if (!cs_Item.b_isPulled && Vector2.Distance(cs_Item.transform.position, transform.position) < (f_value - f_encryptionFloat) * 0.1f)
            {
                cs_Item.StartCoroutine(IE_PullItem(PlayManager.Instance.cs_Player, cs_Item));
            }
        }
    }
    #endregion
    #region COROUTINE
    private IEnumerator IE_PullItem(Snake_Body_Head cs_Head, Item_General cs_Item)
    {
        cs_Item.b_isPulled = true;
        float f_speed      = 0f;
        // Runs until the head is destroyed. Speed grows by f_gravityIncreaseRate per second, so
        // the pull speeds up the longer the item travels.
        while (cs_Head)
        {
            if (PlayManager.b_isPause == false)
            {
                Vector2 v2_Direction = (cs_Head.transform.position - cs_Item.transform.position).normalized;

                // The item moves through its rigidbody. The coroutine belongs to the item, so it
                // ends if the item is destroyed or deactivated.
                cs_Item.r2d_Rigidbody.MovePosition((Vector2)cs_Item.transform.position + v2_Direction * f_speed * Time.fixedDeltaTime);
                f_speed += Lib.Bal.f_gravityIncreaseRate * Time.fixedDeltaTime;
            }
            yield return Coroutine.FixedUpdate;
        }
        cs_Item.b_isPulled = false;
    }
    #endregion
    #region METHOD
    private void V_SetButton()
    {
        NGUIPlay_SkillButton cs_NGUIPlay_SkillButton = GameObject.Find("skill_Container").GetComponent<NGUIPlay_SkillButton>();
        cs_NGUIPlay_SkillButton.StartCoroutine(cs_NGUIPlay_SkillButton.IE_PassiveSkill(this));
    }
    #endregion
}
