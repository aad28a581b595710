/*
 * Active skill that gradually slows every active enemy and enemy projectile, holds them slowed,
 * then eases them back to normal. V_Activate checks the Lib.Bal.f_slowCool cooldown, plays a sound
 * and starts IE_Slow. IE_Slow recomputes every speed from each object's default value on every
 * frame, so objects that join the active lists during the effect are slowed too. It has two
 * phases: a slow-and-hold phase, then a restore phase of about one second.
 */
using UnityEngine;
using System.Collections;

public class Skill_Active_Slow : Skill
{
    /*==============================
     *주동 기술 - 감속
     *Target - 플레이어
     *==============================*/
    #region UPDATE
    private void Start()
    {
        f_reloadTime            = Lib.Bal.f_slowCool;
        f_reloadTimer           = Lib.Bal.f_slowCool;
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
            AudioManager.Instance.V_PlayClip(Lib.Aud.i_slow, Lib.Aud.f_slow);
            // Started on PlayManager, so the coroutine's lifetime is tied to the manager, not to
            // this skill component.
            PlayManager.Instance.StartCoroutine(IE_Slow());

            f_reloadTimer           = 0f;
        }
    }
    #endregion
    #region METHOD
    IEnumerator IE_Slow()
    {
        // The hold time is the difference of the two value fields, and f_timer's 0.5 s covers the
        // ramp down before the hold counts.
        float f_slowTime       = f_value - f_encryptionFloat;
        float f_timer           = 0.5f;
        // Runs at least 0.5 s even when f_slowTime starts at zero or below, because f_timer must
        // reach zero first.
        while (f_timer > 0f || f_slowTime > 0f)
        {
            #region SLOW
            foreach (Enemy_Move cs_Enemy in PlayManager.Instance.cs_EnemyManager.cs_ActiveEnemyList)
            {
                // Speed steps down by default × f_slowDrag per second until it drops below default
                // × f_slowSpeed, and the next frame lifts it to that target. For example, with
                // default 4, f_slowSpeed 0.5 and f_slowDrag 1, it falls from 4 to 2 in about 0.5
                // s.
                if (cs_Enemy.f_currentMoveSpeed > cs_Enemy.f_defaultMoveSpeed * Lib.Bal.f_slowSpeed)
                {
                    cs_Enemy.f_currentMoveSpeed -= cs_Enemy.f_defaultMoveSpeed * Lib.Bal.f_slowDrag * Time.deltaTime;
                }
                else if (cs_Enemy.f_currentMoveSpeed < cs_Enemy.f_defaultMoveSpeed * Lib.Bal.f_slowSpeed)
                {
                    cs_Enemy.f_currentMoveSpeed = cs_Enemy.f_defaultMoveSpeed * Lib.Bal.f_slowSpeed;
                }

                // Turn speed is changed only for circular movers; other enemies keep theirs.
                if (cs_Enemy.b_circular)
                {
                    if (cs_Enemy.f_currentTurnSpeed > cs_Enemy.f_defaultTurnSpeed * Lib.Bal.f_slowSpeed)
                    {
                        cs_Enemy.f_currentTurnSpeed -= cs_Enemy.f_defaultTurnSpeed * Lib.Bal.f_slowDrag * Time.deltaTime;
                    }
                    else if (cs_Enemy.f_currentTurnSpeed < cs_Enemy.f_defaultTurnSpeed * Lib.Bal.f_slowSpeed)
                    {
                        cs_Enemy.f_currentTurnSpeed = cs_Enemy.f_defaultTurnSpeed * Lib.Bal.f_slowSpeed;
                    }
                }
            }

            foreach (Enemy_Projectile cs_Bullet in PlayManager.Instance.cs_EnemyManager.cs_ActiveProjectileList)
            {
                if (cs_Bullet.f_currentMoveSpeed > cs_Bullet.f_defaultMoveSpeed * Lib.Bal.f_slowSpeed)
                {
                    cs_Bullet.f_currentMoveSpeed -= cs_Bullet.f_defaultMoveSpeed * Lib.Bal.f_slowDrag * Time.deltaTime;
                }
                else if (cs_Bullet.f_currentMoveSpeed < cs_Bullet.f_defaultMoveSpeed * Lib.Bal.f_slowSpeed)
                {
                    cs_Bullet.f_currentMoveSpeed = cs_Bullet.f_defaultMoveSpeed * Lib.Bal.f_slowSpeed;
                }

                // Only missiles have their turn speed changed.
                if (cs_Bullet.b_isMissile)
                {
                    if (cs_Bullet.f_currentTurnSpeed > cs_Bullet.f_defaultTurnSpeed * Lib.Bal.f_slowSpeed)
                    {
                        cs_Bullet.f_currentTurnSpeed -= cs_Bullet.f_defaultTurnSpeed * Lib.Bal.f_slowDrag * Time.deltaTime;
                    }
                    else if (cs_Bullet.f_currentTurnSpeed < cs_Bullet.f_defaultTurnSpeed * Lib.Bal.f_slowSpeed)
                    {
                        cs_Bullet.f_currentTurnSpeed = cs_Bullet.f_defaultTurnSpeed * Lib.Bal.f_slowSpeed;
                    }
                }
            }

            // f_timer is spent first and f_slowTime only afterwards, so this phase lasts 0.5 s
            // plus the hold time.
            if (f_timer > 0f)
            {
                f_timer -= Time.deltaTime;
            }
            else
            {
                f_slowTime -= Time.deltaTime;
            }
            #endregion
            yield return Coroutine.WaitPause;
        }

        // f_timer leaves the first loop at or just below zero, so this restore phase lasts about
        // one second.
        while (f_timer < 1)
        {
            #region RESTORE
            foreach (Enemy_Move cs_Enemy in PlayManager.Instance.cs_EnemyManager.cs_ActiveEnemyList)
            {
                // Speeds climb back at the rate they fell and are clamped to the default once past
                // it; with the example numbers above, from 2 back to 4 takes about 0.5 s.
                if (cs_Enemy.f_currentMoveSpeed < cs_Enemy.f_defaultMoveSpeed)
                {
                    cs_Enemy.f_currentMoveSpeed += cs_Enemy.f_defaultMoveSpeed * Lib.Bal.f_slowDrag * Time.deltaTime;
                }
                else if (cs_Enemy.f_currentMoveSpeed > cs_Enemy.f_defaultMoveSpeed)
                {
                    cs_Enemy.f_currentMoveSpeed = cs_Enemy.f_defaultMoveSpeed;
                }

                if (cs_Enemy.b_circular)
                {
                    if (cs_Enemy.f_currentTurnSpeed < cs_Enemy.f_defaultTurnSpeed)
                    {
                        cs_Enemy.f_currentTurnSpeed += cs_Enemy.f_defaultTurnSpeed * Lib.Bal.f_slowDrag * Time.deltaTime;
                    }
                    else if (cs_Enemy.f_currentTurnSpeed > cs_Enemy.f_defaultTurnSpeed)
                    {
                        cs_Enemy.f_currentTurnSpeed = cs_Enemy.f_defaultTurnSpeed;
                    }
                }
            }

            foreach (Enemy_Projectile cs_Bullet in PlayManager.Instance.cs_EnemyManager.cs_ActiveProjectileList)
            {
                if (cs_Bullet.f_currentMoveSpeed < cs_Bullet.f_defaultMoveSpeed)
                {
                    cs_Bullet.f_currentMoveSpeed += cs_Bullet.f_defaultMoveSpeed * Lib.Bal.f_slowDrag * Time.deltaTime;
                }
                else if (cs_Bullet.f_currentMoveSpeed > cs_Bullet.f_defaultMoveSpeed)
                {
                    cs_Bullet.f_currentMoveSpeed = cs_Bullet.f_defaultMoveSpeed;
                }

                // As in the slow phase, only missiles have their turn speed restored.
                if (cs_Bullet.b_isMissile)
                {
                    if (cs_Bullet.f_currentTurnSpeed < cs_Bullet.f_defaultTurnSpeed)
                    {
                        cs_Bullet.f_currentTurnSpeed += cs_Bullet.f_defaultTurnSpeed * Lib.Bal.f_slowDrag * Time.deltaTime;
                    }
                    else if (cs_Bullet.f_currentTurnSpeed > cs_Bullet.f_defaultTurnSpeed)
                    {
                        cs_Bullet.f_currentTurnSpeed = cs_Bullet.f_defaultTurnSpeed;
                    }
                }
            }
            
            f_timer += Time.deltaTime;
            #endregion
            yield return Coroutine.WaitPause;
        }
    }
    private void V_SetButton()
    {
        NGUIPlay_SkillButton cs_NGUIPlay_SkillButton = GameObject.Find("skill_Container").GetComponent<NGUIPlay_SkillButton>();
        EventDelegate del = new EventDelegate(this, "V_Activate");
        cs_NGUIPlay_SkillButton.StartCoroutine(cs_NGUIPlay_SkillButton.IE_ActiveSkill(this, del));
    }
    #endregion
}
