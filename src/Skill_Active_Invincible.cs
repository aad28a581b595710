/*
 * Active skill that makes the player's head invincible for a time, on a cooldown from
 * Lib.Bal.f_invincibleCool. The timer starts full so the skill is ready at once, refills only
 * while unpaused and is clamped at the cooldown. f_reloadPer holds the 0-to-1 progress for the
 * button.
 */
using UnityEngine;

public class Skill_Active_Invincible : Skill
{
    /*==============================
     *주동 기술 - 무적
     *Target - 플레이어
     *==============================*/
    private Snake_Body_Head    cs_Head;
    #region UPDATE
    private void Awake()
    {
        // Cached in Awake, so the head is known before Start registers the button that calls
        // V_Activate.
        cs_Head     = PlayManager.Instance.cs_Player;
    }
    private void Start()
    {
        f_reloadTime            = Lib.Bal.f_invincibleCool;
        f_reloadTimer           = Lib.Bal.f_invincibleCool;
        V_SetButton();
    }
    private void Update()
    {
        if (f_reloadTimer < f_reloadTime)
        {
            if (PlayManager.b_isPause == false)
            {
                f_reloadTimer += Time.deltaTime;
            }
        }
        else
        {
            f_reloadTimer = f_reloadTime;
        }
        f_reloadPer = f_reloadTimer / f_reloadTime;
    }
    #endregion
    #region EVENT
    public void V_Activate()
    {
        if (f_reloadTimer >= f_reloadTime && PlayManager.b_isPause == false)
        {
            AudioManager.Instance.V_PlayClip(Lib.Aud.i_invincible, Lib.Aud.f_invincible);
            // The duration is the difference of the two value fields. The coroutine belongs to the
            // head, not to this skill component.
            cs_Head.StartCoroutine(cs_Head.IE_Invincible(f_value - f_encryptionFloat));
            f_reloadTimer           = 0f;
        }
    }
    #endregion
    #region METHOD
    private void V_SetButton()
    {
        NGUIPlay_SkillButton cs_NGUIPlay_SkillButton = GameObject.Find("skill_Container").GetComponent<NGUIPlay_SkillButton>();
        // V_Activate is bound by name through EventDelegate, so renaming that method would break
        // the button.
        EventDelegate del = new EventDelegate(this, "V_Activate");
        cs_NGUIPlay_SkillButton.StartCoroutine(cs_NGUIPlay_SkillButton.IE_ActiveSkill(this, del));
    }
    #endregion
}
