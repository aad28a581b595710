/*
 * Brings a tomcat in: its per-difficulty values go to V_SpeedLevelCheck, the collider stays off
 * while all child sprites fade in, and then it turns active. A mutated tomcat in the play scene
 * also runs IE_InstantTurn, which watches ahead along its local up axis. On a hit it waits, swings
 * to face the player, and holds still for three seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using static Coroutine;

public class Enemy_Move_Tomcat : Enemy_Move
{
    private IEnumerator Start()
    {
        base.V_SpeedLevelCheck(Lib.Bal.f_easyTomcat, Lib.Bal.f_normalTomcat, Lib.Bal.f_hardTomcat);

        var c2d_Collider = GetComponent<Collider2D>();
        c2d_Collider.enabled = false;

        var sr_Renderers = GetComponentsInChildren<SpriteRenderer>();
        var c_Color = sr_Renderers[0].color;

        //Mutation transparency 
        if (SceneManager.GetActiveScene().buildIndex == Lib.Scn.i_02Play)
        {
            if (PlayManager.i_level == LevelDifficulty.Professional && PlayManager.Instance.f_timer > Lib.Bal.f_hardTomcatTime)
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

        //Mutated action: Instant Turn at wall
        if (SceneManager.GetActiveScene().buildIndex == Lib.Scn.i_02Play && b_isMut)
        {
            base.StartCoroutine(IE_InstantTurn());
        }
    }

    private IEnumerator IE_InstantTurn()
    {
        while (true)
        {
            // Casts 20 units along local up, starting one unit ahead of the centre, against
            // Lib.Layer.i_subPlayerLayer, and repeats each frame until something is hit.
            var rh2d_Hit = Physics2D.Raycast(transform.position + transform.TransformDirection(Vector2.up), transform.TransformDirection(Vector2.up), 20f, Lib.Layer.i_subPlayerLayer);
            if (rh2d_Hit.collider != null)
            {
                //Turn back to player
                yield return StartCoroutine(WaitForSecondsInPlay(1f));
                v2_Point = transform.position - PlayManager.Instance.cs_Player.transform.position;
                // The angle of the vector pointing away from the player, plus 90, turns local up
                // toward the player: with the player at (0,0) and the tomcat at (5,0), the angle
                // is 0 + 90 = 90 degrees, and up then points along -x.
                var f_rotation = Mathf.Atan2(v2_Point.y, v2_Point.x) * Mathf.Rad2Deg + 90f;
                r2d_Rigidbody.rotation = f_rotation;
                yield return StartCoroutine(WaitForSecondsInPlay(3f));
            }
            yield return 0;
        }
    }
}
