/*
 * Active skill that sets off the last body segment of the player's snake as a bomb and spawns
 * extra bombs at the same spot. Start fills the cooldown so the skill is ready at once and
 * registers V_Activate with the skill button. Update refills the timer while unpaused and writes
 * its ratio to f_reloadPer, and V_Activate checks readiness and empties the timer.
 */
using UnityEngine;

public class Skill_Active_DetachLastBomb : Skill
{
    /*==============================
     *주동 기술 - 알폭
     *Target - 플레이어
     *==============================*/
    private Snake_Body_Head cs_Head;
    private Snake_Body_Joint cs_Joint;
    private Snake_Bomb   cs_Bomb;
    #region UPDATE
    private void Awake()
    {
        cs_Head     = PlayManager.Instance.cs_Player;
    }
    private void Start()
    {

        f_reloadTime            = Lib.Bal.f_detachCool;
        f_reloadTimer           = Lib.Bal.f_detachCool;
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
        // Needs a full timer, no pause and at least one segment; the count check keeps the index
        // below from becoming −1.
        if (f_reloadTimer >= f_reloadTime && PlayManager.b_isPause == false && cs_Head.cs_BodyList.Count != 0)
        {
            // The last entry of the body list is taken as the tail, and the cast requires it to be
            // a Snake_Body_Joint.
            cs_Joint        = (Snake_Body_Joint)cs_Head.cs_BodyList[cs_Head.cs_BodyList.Count - 1];
            cs_Bomb         = cs_Joint.GetComponent<Snake_Bomb>();

            if (cs_Bomb != null)
            {
                // Spawns one fewer extra bomb than the rounded value difference, because the
                // detached tail is itself a bomb: a difference of 3 gives 2 extra bombs plus the
                // tail.
                for (int i = 0; i < Mathf.RoundToInt(f_value - f_encryptionFloat) - 1; i++)
                {
                    Util.CreateObject.CS_Bomb(cs_Bomb.transform.position, 1f * cs_Head.f_blastRadius, 1.5f * cs_Head.f_blastRadius, cs_Head.f_blastRadius);
                }

                // Disabling the joint component stops its per-frame Unity callbacks while the bomb
                // detaches.
                cs_Joint.enabled = false;
                cs_Bomb.StartCoroutine(cs_Bomb.IE_Detach(1f * cs_Head.f_blastRadius, 1.5f * cs_Head.f_blastRadius));

                // The timer resets only when a bomb was found, so a tail without Snake_Bomb costs
                // no cooldown.
                f_reloadTimer = 0f;
            }
        }
    }
    #endregion
    #region METHOD
    private void V_SetButton()
    {
        NGUIPlay_SkillButton cs_NGUIPlay_SkillButton = GameObject.Find("skill_Container").GetComponent<NGUIPlay_SkillButton>();
        // EventDelegate binds V_Activate by its name, so renaming that method would break the
        // button.
        EventDelegate del = new EventDelegate(this, "V_Activate");
        cs_NGUIPlay_SkillButton.StartCoroutine(cs_NGUIPlay_SkillButton.IE_ActiveSkill(this, del));
    }
    #endregion
}
