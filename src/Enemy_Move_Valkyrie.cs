/*
 * Brings a valkyrie in: its per-difficulty values go to V_SpeedLevelCheck, the collider stays off
 * while the child sprites fade in, and then it turns active. In the play scene it also gets an
 * Enemy_Action that shoots, and IE_CircularMove(2.5f, 5f) starts in every scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using static Coroutine;

public class Enemy_Move_Valkyrie : Enemy_Move
{
    private IEnumerator Start()
    {
        base.V_SpeedLevelCheck(Lib.Bal.f_easyValkyrie, Lib.Bal.f_normalValkyrie, Lib.Bal.f_hardValkyrie);

        var c2d_Collider = GetComponent<Collider2D>();
        c2d_Collider.enabled = false;

        var sr_Renderers = GetComponentsInChildren<SpriteRenderer>();
        var c_Color = sr_Renderers[0].color;

        //Mutation transparency 
        if (SceneManager.GetActiveScene().buildIndex == Lib.Scn.i_02Play)
        {
            // Mutation needs both the Professional level and a play timer strictly past
            // f_hardValkyrieTime.
            if (PlayManager.i_level == LevelDifficulty.Professional && PlayManager.Instance.f_timer > Lib.Bal.f_hardValkyrieTime)
            {
                b_isMut = true;
                c_Color.r = 0.76f;
                c_Color.g = 0.05f;
                c_Color.b = 0.13f;
            }
            c_Color.a = 0f;
        }

        while (c_Color.a < 1f)
        {
            c_Color.a += Time.deltaTime * Lib.Bal.f_enemyFadeSpeed;
            foreach (var sr_Renderer in sr_Renderers)
            {
                sr_Renderer.color = c_Color;
            }
            yield return WaitPause;
        }

        b_isActive = true;
        c2d_Collider.enabled = true;

        //Shoot when mutated
        if (SceneManager.GetActiveScene().buildIndex == Lib.Scn.i_02Play)
        {
            // The shooting coroutine runs on the added Enemy_Action, not on this script, so
            // StopAllCoroutines here leaves it running; a mutated valkyrie fires
            // IE_ShootBulletsCircular, any other fires IE_ShootBulletTwd.
            var cs_Action = gameObject.AddComponent<Enemy_Action>();
            if(b_isMut)
            {
                cs_Action.StartCoroutine(cs_Action.IE_ShootBulletsCircular(15f, 10f, 7.5f));
            }
            else
            {
                cs_Action.StartCoroutine(cs_Action.IE_ShootBulletTwd(50f, 10f, 10f));
            }
        }

        base.StartCoroutine(IE_CircularMove(2.5f, 5f));
    }
}
