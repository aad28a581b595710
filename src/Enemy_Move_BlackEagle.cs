/*
 * Spawn sequence and movement for this enemy type, which does not shoot. After the same fade-in as
 * the other types, play-scene instances either wander with pauses that act as straight charges
 * when the player is ahead, or as mutants turn to chase the player. Outside the play scene no
 * turning coroutine starts, so they move in a straight line.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Enemy_Move_BlackEagle : Enemy_Move
{
    IEnumerator Start()
    {
        V_SpeedLevelCheck(Lib.Bal.f_easyBlackEagle, Lib.Bal.f_normalBlackEagle, Lib.Bal.f_hardBlackEagle);

        Collider2D c2d_Collider = GetComponent<Collider2D>();
        c2d_Collider.enabled = false;

        SpriteRenderer[] sr_Renderers = GetComponentsInChildren<SpriteRenderer>();
        Color c_Color = sr_Renderers[0].color;

        if (SceneManager.GetActiveScene().buildIndex == Lib.Scn.i_02Play)
        {
            if (PlayManager.i_level == LevelDifficulty.Professional && PlayManager.Instance.f_timer > Lib.Bal.f_hardBlackEagleTime)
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
            foreach (SpriteRenderer sr_Renderer in sr_Renderers)
                sr_Renderer.color = c_Color;
            yield return Coroutine.WaitPause;
        }

        b_isActive = true;
        c2d_Collider.enabled = true;

        if (SceneManager.GetActiveScene().buildIndex == Lib.Scn.i_02Play)
        {
            if (b_isMut) StartCoroutine(IE_AggressiveMove());
            else StartCoroutine(IE_CircularMove());
        }
        yield break;
    }

    /// <summary>
    /// A separate overload from the base IE_CircularMove. On top of random turning, it looks ahead
    /// for the player.
    /// </summary>
    IEnumerator IE_CircularMove()
    {
        b_turnRight = Util.Other.B_RandomBool();
        float f_randomTime = Random.Range(1.5f, 3f);

        int i_layerMask = Lib.Layer.i_subPlayerLayer | Lib.Layer.i_wallLayer;

        while (true)
        {
            while (f_randomTime > 0f)
            {
                if (!PlayManager.b_isPause)
                {
                    if (b_turnRight)
                        r2d_Rigidbody.rotation += f_currentTurnSpeed * Time.fixedDeltaTime;
                    else
                        r2d_Rigidbody.rotation -= f_currentTurnSpeed * Time.fixedDeltaTime;

                    // The ray starts one unit ahead of the centre along the facing, so it begins
                    // outside this enemy's own body.
                    RaycastHit2D rh2d_Hit = Physics2D.Raycast(transform.position + transform.TransformDirection(Vector2.up),
                        transform.TransformDirection(Vector2.up), 100f, i_layerMask);

                    if (rh2d_Hit.collider != null && rh2d_Hit.collider.CompareTag(Lib.Tag.s_player))
                        yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(1.5f));

                    f_randomTime -= Time.deltaTime;
                }
                yield return Coroutine.FixedUpdate;
            }
            b_turnRight = Util.Other.B_RandomBool();
            f_randomTime = Random.Range(1.5f, 3f);
            // Between turning phases, a 1 s wait without turning also produces a straight run.
            yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(1f));
        }
    }

    IEnumerator IE_AggressiveMove()
    {
        b_turnRight = Util.Other.B_RandomBool();
        float f_randomTime = Random.Range(1.5f, 3f);

        int i_layerMask = Lib.Layer.i_subPlayerLayer | Lib.Layer.i_wallLayer;

        while (true)
        {
            while (f_randomTime > 0f)
            {
                if (!PlayManager.b_isPause)
                {
                    if (b_turnRight)
                        r2d_Rigidbody.rotation += f_currentTurnSpeed * Time.fixedDeltaTime;
                    else
                        r2d_Rigidbody.rotation -= f_currentTurnSpeed * Time.fixedDeltaTime;

                    // b_isAggressive stays true until the phase ends or a wall collision clears
                    // it, so at most one chase starts per phase unless a wall cuts it short.
                    if (!b_isAggressive)
                    {
                        RaycastHit2D rh2d_Hit = Physics2D.Raycast(transform.position + transform.TransformDirection(Vector2.up),
                            transform.TransformDirection(Vector2.up), 100f, i_layerMask);

                        if (rh2d_Hit.collider != null && rh2d_Hit.collider.CompareTag(Lib.Tag.s_player))
                        {
                            b_isAggressive = true;

                            float f_aggressiveTimer = 2f;
                            // The chase lasts up to 2 s of unpaused physics steps. It ends early
                            // if a wall hit clears b_isAggressive or the player is gone.
                            while (f_aggressiveTimer > 0f && b_isAggressive && PlayManager.Instance.cs_Player != null)
                            {
                                if (!PlayManager.b_isPause)
                                {
                                    // This vector points from the player to the enemy, and adding
                                    // 90 turns it into a facing toward the player. With the player
                                    // directly to the right, the vector is (-1,0), Atan2 gives 180
                                    // and the target becomes 270, so local up points at +x.
                                    Vector2 v2_Point = transform.position - PlayManager.Instance.cs_Player.transform.position;

                                    float f_rotation = Mathf.Atan2(v2_Point.y, v2_Point.x) * Mathf.Rad2Deg + 90f;
                                    // LerpAngle moves a fraction of the way each step, and that
                                    // fraction is clamped to 1. A higher turn speed closes on the
                                    // player faster.
                                    r2d_Rigidbody.rotation = Mathf.LerpAngle(r2d_Rigidbody.rotation, f_rotation, f_currentTurnSpeed * Time.fixedDeltaTime);

                                    f_aggressiveTimer -= Time.fixedDeltaTime;
                                }
                                yield return Coroutine.FixedUpdate;
                            }
                        }
                    }

                    // The phase timer is reduced once after the chase. The chase's 2 s does not
                    // count against it.
                    f_randomTime -= Time.deltaTime;
                }
                yield return Coroutine.FixedUpdate;
            }
            b_turnRight = Util.Other.B_RandomBool();
            b_isAggressive = false;
            f_randomTime = Random.Range(1.5f, 3f);
            yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(1f));
        }
    }
}
