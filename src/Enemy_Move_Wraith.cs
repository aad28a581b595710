/*
 * Brings a wraith in: its per-difficulty values go to V_SpeedLevelCheck, the collider stays off
 * while the child sprites fade in, and then it turns active. In the play scene an added
 * Enemy_Action fires missiles, and IE_CircularMove(1f, 2f) starts in every scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using static Coroutine;

public class Enemy_Move_Wraith : Enemy_Move
{
    private IEnumerator Start()
    {
        base.V_SpeedLevelCheck(Lib.Bal.f_easyWraith, Lib.Bal.f_normalWraith, Lib.Bal.f_hardWraith);

        var c2d_Collider = GetComponent<Collider2D>();
        c2d_Collider.enabled = false;

        var sr_Renderers = GetComponentsInChildren<SpriteRenderer>();
        var c_Color = sr_Renderers[0].color;

        //Mutation transparency 
        if (SceneManager.GetActiveScene().buildIndex == Lib.Scn.i_02Play)
        {
            if (PlayManager.i_level == LevelDifficulty.Professional && PlayManager.Instance.f_timer > Lib.Bal.f_hardWraithTime)
            {
                b_isMut = true;
                c_Color.r = 0.76f;
                c_Color.g = 0.05f;
                c_Color.b = 0.13f;
            }
            // Outside the play scene alpha keeps the sprite's own value, so an already opaque
            // wraith skips the fade loop and runs Start through without yielding.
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


        if(SceneManager.GetActiveScene().buildIndex == Lib.Scn.i_02Play)
        {
            var cs_Action = gameObject.AddComponent<Enemy_Action>();
            if(b_isMut)
            {
                // A mutated wraith passes a fixed 7.5f first and f_hardWraithMissilesCnt second;
                // any other passes f_wraithReloadTime and 1f in those same slots.
                cs_Action.StartCoroutine(cs_Action.IE_ShootMissile(7.5f, Lib.Bal.f_hardWraithMissilesCnt));
            }
            else
            {
                cs_Action.StartCoroutine(cs_Action.IE_ShootMissile(Lib.Bal.f_wraithReloadTime, 1f));
            }
        }
        base.StartCoroutine(IE_CircularMove(1f, 2f));
    }
}
