/*
 * Start runs the spawn sequence for this enemy type. It scales the speeds, hides the collider,
 * decides whether the enemy is a mutant, fades the sprites in and then enables movement. After
 * that it starts random circular turning, and in the play scene it adds an Enemy_Action that fires
 * forward volleys.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Enemy_Move_Apache : Enemy_Move
{
    IEnumerator Start()
    {
        V_SpeedLevelCheck(Lib.Bal.f_easyApache, Lib.Bal.f_normalApache, Lib.Bal.f_hardApache);

        Collider2D c2d_Collider = GetComponent<Collider2D>();
        // The collider stays disabled during the fade, so a spawning enemy can neither be hit nor
        // collide.
        c2d_Collider.enabled = false;

        SpriteRenderer[] sr_Renderers = GetComponentsInChildren<SpriteRenderer>();
        Color c_Color = sr_Renderers[0].color;

        if (SceneManager.GetActiveScene().buildIndex == Lib.Scn.i_02Play)
        {
            if (PlayManager.i_level == LevelDifficulty.Professional && PlayManager.Instance.f_timer > Lib.Bal.f_hardApacheTime)
            {
                b_isMut = true;
                c_Color.r = 0.76f;
                c_Color.g = 0.05f;
                c_Color.b = 0.13f;
            }

            // Alpha is zeroed only in the play scene. Elsewhere the fade starts from the sprite's
            // own alpha.
            c_Color.a = 0f;
        }

        while (c_Color.a < 1f)
        {
            // The fade takes about 1/f_enemyFadeSpeed seconds. A speed of 2 reaches full alpha in
            // roughly half a second.
            c_Color.a += Time.deltaTime * Lib.Bal.f_enemyFadeSpeed;
            foreach (SpriteRenderer sr_Renderer in sr_Renderers)
                sr_Renderer.color = c_Color;
            yield return Coroutine.WaitPause;
        }

        // Setting b_isActive lets the base FixedUpdate start moving the body forward.
        b_isActive = true;
        c2d_Collider.enabled = true;

        StartCoroutine(IE_CircularMove(0.5f, 1f));

        if (SceneManager.GetActiveScene().buildIndex == Lib.Scn.i_02Play)
        {
            Enemy_Action cs_Action = gameObject.AddComponent<Enemy_Action>();

            if (b_isMut)
                cs_Action.StartCoroutine(cs_Action.IE_ShootBulletFwd(20f, Lib.Bal.f_hardApacheBulletsCnt, Lib.Bal.f_hardApacheReloadTime));
            else
                cs_Action.StartCoroutine(cs_Action.IE_ShootBulletFwd(20f, 1f, Lib.Bal.f_apacheReloadTime));
        }
        yield break;
    }
}
