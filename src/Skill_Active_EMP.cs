/*
 * Active skill that fires one EMP object, created once in Start and reused on every activation.
 * The cooldown length is f_value itself. The timer starts full, resets to f_encryptionFloat on use
 * and refills only while unpaused.
 */
using UnityEngine;

public class Skill_Active_EMP : Skill
{
    /*==============================
     *주동 기술 - EMP
     *Target - 플레이어
     *==============================*/
    private Snake_EMP cs_Emp;
    #region UPDATE
    private void Start()
    {
        GameObject go_EMP = (GameObject)Instantiate(Resources.Load(Lib.Dir.s_playerEMP));
        cs_Emp          = go_EMP.GetComponent<Snake_EMP>();
        f_reloadTimer    = f_value;
        V_SetButton();
    }
    private void Update()
    {
        if (f_reloadTimer < f_value)
        {
            if (PlayManager.b_isPause == false)
            {
                f_reloadTimer += Time.deltaTime;
            }
        }
        else
        {
            f_reloadTimer = f_value;
        }
        // Measuring from the reset value makes the ratio run from 0 to 1: with f_value 10 and
        // f_encryptionFloat 2, a timer of 6 gives 0.5.
        f_reloadPer = (f_reloadTimer - f_encryptionFloat) / (f_value - f_encryptionFloat);
    }
    #endregion
    #region EVENT
    public void V_Activate()
    {
        if (f_reloadTimer >= f_value && PlayManager.b_isPause == false)
        {
            AudioManager.Instance.V_PlayClip(Lib.Aud.i_emp, Lib.Aud.f_emp);
            // The coroutine is started on the EMP's own component, so its lifetime follows that
            // object, not this skill.
            cs_Emp.StartCoroutine(cs_Emp.IE_ActivateEMP());
            f_reloadTimer = f_encryptionFloat;
        }
    }
    #endregion
    #region METHOD
    private void V_SetButton()
    {
        NGUIPlay_SkillButton cs_NGUIPlay_SkillButton = GameObject.Find("skill_Container").GetComponent<NGUIPlay_SkillButton>();
        EventDelegate del = new EventDelegate(this, "V_Activate");
        cs_NGUIPlay_SkillButton.StartCoroutine(cs_NGUIPlay_SkillButton.IE_ActiveSkill(this, del));
    }
    #endregion
}
