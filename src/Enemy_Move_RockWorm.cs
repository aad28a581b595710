/*
 * Brings a rock worm onto the field: it hands its three per-difficulty values to V_SpeedLevelCheck
 * and keeps the collider off while every child sprite fades in. It then sets b_isActive, enables
 * the collider and starts IE_CircularMove(0.5f, 1f).
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using static Coroutine;

public class Enemy_Move_RockWorm : Enemy_Move
{
    private IEnumerator Start()
    {
        base.V_SpeedLevelCheck(Lib.Bal.f_easyRockWorm, Lib.Bal.f_normalRockWorm, Lib.Bal.f_hardRockWorm);

        var c2d_Collider = GetComponent<Collider2D>();
        c2d_Collider.enabled = false;

        var sr_Renderers = GetComponentsInChildren<SpriteRenderer>();
        // Needs at least one SpriteRenderer on this object or its children, or indexing fails; the
        // first one's colour is written to all of them, so other tints are lost.
        var c_Color = sr_Renderers[0].color;

        //Mutation transparency 
        if (SceneManager.GetActiveScene().buildIndex == Lib.Scn.i_02Play)
        {
            if (PlayManager.i_level == LevelDifficulty.Professional && PlayManager.Instance.f_timer > Lib.Bal.f_hardRockWormTime)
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

        base.StartCoroutine(IE_CircularMove(0.5f, 1f));
    }
}
