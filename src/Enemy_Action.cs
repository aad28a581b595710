/*
 * Enemy firing routines, each run as a coroutine that another script starts on this component.
 * Every routine waits 3 s, then loops while the player exists. On each pass it casts a ray, fires
 * only when the ray finds a valid target, then waits for its reload time. Each pass ends by
 * yielding Coroutine.WaitPause. The routines share no fields; each reads the player through
 * PlayManager.Instance and spawns shots through Util.CreateObject.CS_EnemyProjectile.
 */
using System.Collections;
using UnityEngine;

public class Enemy_Action : MonoBehaviour
{
    public IEnumerator IE_ShootMissile(float f_reloadTime, float f_missilesCnt)
    {
        // The ray can be stopped by sub-player or wall colliders, so a wall between the enemy and
        // the player blocks the shot.
        int i_layerMask = Lib.Layer.i_subPlayerLayer | Lib.Layer.i_wallLayer;

        yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(3f));

        while (PlayManager.Instance.cs_Player != null)
        {
            // Direction from this enemy to the player, normalized so the ray length alone sets the
            // 100-unit range.
            Vector2 v2_Point = (PlayManager.Instance.cs_Player.transform.position - transform.position).normalized;
            RaycastHit2D rh2d_Hit = Physics2D.Raycast(transform.position, v2_Point, 100f, i_layerMask);

            // Fires only when the first collider hit is tagged player, which means no wall stands
            // in the way.
            if (rh2d_Hit.collider != null && rh2d_Hit.collider.CompareTag(Lib.Tag.s_player))
            {
                float f_rotation;

                // The count is a float, so the loop runs ceil(count) times: a count of 2.5 fires 3
                // missiles, one second apart.
                if (f_missilesCnt > 1)
                {
                    for (int i = 0; i < f_missilesCnt; i++)
                    {
                        // The aim is recomputed for every missile, so each one tracks the player's
                        // current position.
                        v2_Point = (PlayManager.Instance.cs_Player.transform.position - transform.position).normalized;
                        // Atan2 gives the angle from the +x axis, but projectiles travel along
                        // their local up. Subtracting 90 converts between the two: a player
                        // straight to the right gives 0°, which becomes -90°, and that turns up
                        // into +x.
                        f_rotation = Mathf.Atan2(v2_Point.y, v2_Point.x) * Mathf.Rad2Deg - 90f;
                        Util.CreateObject.CS_EnemyProjectile(true, transform.position, Quaternion.Euler(0f, 0f, f_rotation));

                        yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(1f));
                        // The player may have been removed during the one-second wait, so the
                        // method checks again before reading its transform on the next shot.
                        if (PlayManager.Instance.cs_Player == null) yield break;
                    }
                }
                else
                {
                    v2_Point = (PlayManager.Instance.cs_Player.transform.position - transform.position).normalized;
                    f_rotation = Mathf.Atan2(v2_Point.y, v2_Point.x) * Mathf.Rad2Deg - 90f;
                    Util.CreateObject.CS_EnemyProjectile(true, transform.position, Quaternion.Euler(0f, 0f, f_rotation));
                }

                yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(f_reloadTime));
            }
            yield return Coroutine.WaitPause;
        }

        yield break;
    }

    public IEnumerator IE_ShootBulletFwd(float f_distance, float f_bulletsCnt, float f_reloadTime)
    {
        // The bomb layer is included here, so a bomb in front of the enemy can also trigger a
        // volley.
        int i_layerMask = Lib.Layer.i_subPlayerLayer | Lib.Layer.i_wallLayer | Lib.Layer.i_bombLayer;

        yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(3f));

        while (PlayManager.Instance.cs_Player != null)
        {
            // TransformDirection(Vector2.up) is the enemy's current facing, so this routine shoots
            // straight ahead instead of at the player.
            Vector2 v2_Point = transform.TransformDirection(Vector2.up);
            RaycastHit2D rh2d_Hit = Physics2D.Raycast(transform.position, v2_Point, f_distance, i_layerMask);

            // Anything hit except a wall triggers the volley, so a bomb or a player in the forward
            // line both count.
            if (rh2d_Hit.collider != null && !rh2d_Hit.collider.CompareTag(Lib.Tag.s_wall))
            {
                // The fan is centred on the facing direction with 15° between bullets. A count of
                // 3 gives offsets of -15, 0 and +15, and a count of 1 gives 0. All bullets in a
                // volley leave in the same frame.
                for (int i = 0; i < f_bulletsCnt; i++)
                    Util.CreateObject.CS_EnemyProjectile(false, transform.position,
                        Quaternion.Euler(transform.eulerAngles + new Vector3(0f, 0f, (f_bulletsCnt - 1) * -7.5f + i * 15f)));

                yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(f_reloadTime));
            }
            yield return Coroutine.WaitPause;
        }

        yield break;
    }

    public IEnumerator IE_ShootBulletTwd(float f_distance, float f_bulletsCnt, float f_reloadTime)
    {
        int i_layerMask = Lib.Layer.i_subPlayerLayer | Lib.Layer.i_wallLayer;

        yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(3f));

        while (PlayManager.Instance.cs_Player != null)
        {
            Vector2 v2_Point = (PlayManager.Instance.cs_Player.transform.position - transform.position).normalized;
            RaycastHit2D rh2d_Hit = Physics2D.Raycast(transform.position, v2_Point, f_distance, i_layerMask);

            // Same visibility test as the missile routine, but limited to f_distance.
            if (rh2d_Hit.collider != null && rh2d_Hit.collider.CompareTag(Lib.Tag.s_player))
            {
                float f_rotation;

                if (f_bulletsCnt > 1)
                {
                    for (int i = 0; i < f_bulletsCnt; i++)
                    {
                        v2_Point = (PlayManager.Instance.cs_Player.transform.position - transform.position).normalized;
                        f_rotation = Mathf.Atan2(v2_Point.y, v2_Point.x) * Mathf.Rad2Deg - 90f;
                        Util.CreateObject.CS_EnemyProjectile(false, transform.position, Quaternion.Euler(0f, 0f, f_rotation));

                        // Burst bullets leave 0.1 s apart, and each one is re-aimed at the player.
                        yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(0.1f));
                        if (PlayManager.Instance.cs_Player == null) yield break;
                    }
                }
                else
                {
                    v2_Point = (PlayManager.Instance.cs_Player.transform.position - transform.position).normalized;
                    f_rotation = Mathf.Atan2(v2_Point.y, v2_Point.x) * Mathf.Rad2Deg - 90f;
                    Util.CreateObject.CS_EnemyProjectile(false, transform.position, Quaternion.Euler(0f, 0f, f_rotation));
                }

                yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(f_reloadTime));
            }
            yield return Coroutine.WaitPause;
        }

        yield break;
    }

    public IEnumerator IE_ShootBulletsCircular(float f_distance, float f_bulletsCnt, float f_reloadTime)
    {
        int i_layerMask = Lib.Layer.i_subPlayerLayer | Lib.Layer.i_wallLayer;

        yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(3f));

        while (PlayManager.Instance.cs_Player != null)
        {
            Vector2 v2_Point = (PlayManager.Instance.cs_Player.transform.position - transform.position).normalized;
            RaycastHit2D rh2d_Hit = Physics2D.Raycast(transform.position, v2_Point, f_distance, i_layerMask);
            float f_rotation;

            // When the player is in sight, the method fires count*2 aimed bullets and then waits
            // the reload time. Otherwise it fires an evenly spaced ring.
            if (rh2d_Hit.collider != null && rh2d_Hit.collider.CompareTag(Lib.Tag.s_player))
            {
                for (int i = 0; i < f_bulletsCnt * 2f; i++)
                {
                    v2_Point = (PlayManager.Instance.cs_Player.transform.position - transform.position).normalized;
                    f_rotation = Mathf.Atan2(v2_Point.y, v2_Point.x) * Mathf.Rad2Deg - 90f;
                    Util.CreateObject.CS_EnemyProjectile(false, transform.position, Quaternion.Euler(0f, 0f, f_rotation));

                    if (PlayManager.Instance.cs_Player == null) yield break;

                    // The bullet whose index equals the rounded count is followed by a 1 s gap
                    // instead of 0.1 s. With a count of 3, six bullets fire: indices 0 to 3 come
                    // 0.1 s apart, then a 1 s gap follows index 3, then indices 4 and 5.
                    if (i == Mathf.RoundToInt(f_bulletsCnt))
                    {
                        yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(1f));
                        if (PlayManager.Instance.cs_Player == null) yield break;
                    }
                    else
                    {
                        yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(0.1f));
                        if (PlayManager.Instance.cs_Player == null) yield break;
                    }
                }

                yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(f_reloadTime));
            }
            else
            {
                f_rotation = 0f;
                for (int i = 0; i < f_bulletsCnt * 2f; i++)
                {
                    // The angle is advanced before firing, so the ring starts one step past 0°. A
                    // count of 4 gives 8 bullets at 45°, 90°, and so on up to 360°.
                    f_rotation += 360f / (f_bulletsCnt * 2f);
                    Util.CreateObject.CS_EnemyProjectile(false, transform.position, Quaternion.Euler(0f, 0f, f_rotation));

                    yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(0.1f));
                }

                yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(f_reloadTime));
            }

            yield return Coroutine.WaitPause;
        }

        yield break;
    }
}
