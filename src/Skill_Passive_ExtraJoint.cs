/*
 * Passive skill that registers its button once in Start and shortens the player's joint
 * regeneration time by a percentage equal to the value difference. For example, a difference of 25
 * applied to a time of 4 leaves 4 − 4 × 0.25 = 3.
 */
using UnityEngine;

public class Skill_Passive_ExtraJoint : Skill
{
    /*========================
     *수동 기술 - 관절 증가
     *Target - 플레이어
     *========================*/
    #region UPDATE
    private void Start()
    {
        V_SetButton();
        Snake_Body_Head cs_Head     = PlayManager.Instance.cs_Player;
        cs_Head.f_jointRegenerateTime     -= cs_Head.f_jointRegenerateTime * (f_value - f_encryptionFloat) * 0.01f;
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
