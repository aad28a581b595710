/*
 * Passive skill that registers its button once in Start and sets the player's blast radius to 1
 * plus one hundredth of the value difference, so a difference of 20 gives 1.2. The radius is
 * assigned, not scaled, so any earlier value is replaced.
 */
using UnityEngine;

public class Skill_Passive_BigBomb : Skill
{
    /*========================
     *수동 기술 - 큰 폭발
     *Target - 플레이어
     *========================*/
    #region UPDATE
    private void Start()
    {
        V_SetButton();
        Snake_Body_Head cs_Head = PlayManager.Instance.cs_Player;
        cs_Head.f_blastRadius   =  1f + (f_value - f_encryptionFloat) * 0.01f;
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
