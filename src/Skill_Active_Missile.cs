/*
 * Active skill that fires three player projectiles in a fan from one unit ahead of this object, on
 * a cooldown whose length is f_value. Awake loads the projectile prefab once. Start fills the
 * timer and registers V_Activate with the skill button, and Update refills the timer while
 * unpaused.
 */
using UnityEngine;

public class Skill_Active_Missile : Skill
{
    /*==============================
     *주동 기술 - 미사일
     *Target - 플레이어
     *==============================*/
    private GameObject  go_Bullet;
    #region UPDATE
    private void Awake()
    {
        go_Bullet = Resources.Load<GameObject>(Lib.Dir.s_playerProjectile);
    }
    private void Start()
    {
        f_reloadTimer           = f_value;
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
        // The ratio is measured from the reset value, so it reads 0 right after firing and 1 when
        // the skill is ready again.
        f_reloadPer = (f_reloadTimer - f_encryptionFloat) / (f_value - f_encryptionFloat);
    }
    #endregion
    #region EVENT
    public void V_Activate()
    {
        if (f_reloadTimer >= f_value && PlayManager.b_isPause == false)
        {
            AudioManager.Instance.V_PlayClip(Lib.Aud.i_missile, Lib.Aud.f_missile);
            // The spawn point is one world unit along this object's local up axis, and the first
            // shot keeps the current heading.
            Util.CreateObject.CS_PlayerProjectile(go_Bullet, this.transform.position + this.transform.TransformDirection(Vector2.up), this.transform.rotation);
            // The other two shots add +30 and −30 degrees about z, giving a 60 degree spread.
            Util.CreateObject.CS_PlayerProjectile(go_Bullet, this.transform.position + this.transform.TransformDirection(Vector2.up), Quaternion.Euler(this.transform.eulerAngles + new Vector3(0f, 0f, 30f)));
            Util.CreateObject.CS_PlayerProjectile(go_Bullet, this.transform.position + this.transform.TransformDirection(Vector2.up), Quaternion.Euler(this.transform.eulerAngles + new Vector3(0f, 0f, -30f)));

            // Resets to f_encryptionFloat rather than zero, which matches the ratio computed in
            // Update.
            f_reloadTimer           = f_encryptionFloat;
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
