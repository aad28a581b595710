/*
 * Gives a pawn spawned by a carrier its own behaviour: it fades in at the carrier's position,
 * spins in place with random turn bursts, reacts to walls, and removes itself once the carrier is
 * gone. Start registers the pawn with the carrier and runs the fade, then hands off to
 * IE_CircularMove, which keeps running until the carrier no longer exists. OnCollisionStay2D
 * changes the heading and the turn direction that IE_CircularMove reads. OnDestroy reverses the
 * count taken in Start.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using Util;
using static Coroutine;

public class Enemy_Move_CarrierPawn : Enemy_Move
{
    [HideInInspector]
    public Enemy_Move_Carrier cs_Carrier;

    private int i_layerMask;
    private RaycastHit2D rh2d_Hit;

    private IEnumerator Start()
    {
        //Speed changeup based on level
        V_SpeedLevelCheck(Lib.Bal.f_easyCarrierPawn, Lib.Bal.f_normalCarrierPawn, Lib.Bal.f_hardCarrierPawn);

        // The carrier's pawn count goes up here and down only in OnDestroy, and OnDestroy skips
        // the decrement if the carrier is already gone.
        if (cs_Carrier != null)
        {
            cs_Carrier.i_pawnCnt++;
            transform.position = cs_Carrier.transform.position;
        }

        //initial rotation
        transform.rotation = Quaternion.Euler(0f, 0f, Random.Range(-180f, 180f));

        // The collider stays off for the whole fade, so a half-visible pawn cannot collide or be
        // hit.
        var c2d_Collider = GetComponent<Collider2D>();
        c2d_Collider.enabled = false;

        var sr_Renderers = GetComponentsInChildren<SpriteRenderer>();
        // The colour comes from the first child renderer, and the loop below writes it to every
        // renderer, so all child sprites end up the same colour.
        var c_Color = sr_Renderers[0].color;

        if (b_isMut)
        {
            c_Color.r = 0.76f;
            c_Color.g = 0.05f;
            c_Color.b = 0.13f;
        }

        // Alpha rises from 0 by deltaTime times the fade speed each frame; once alpha reaches 1 or
        // more the pawn becomes active and its collider turns on.
        c_Color.a = 0f;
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
        if (SceneManager.GetActiveScene().buildIndex == Lib.Scn.i_02Play && b_isMut)
        {
            var cs_Action = gameObject.AddComponent<Enemy_Action>();
            cs_Action.StartCoroutine(cs_Action.IE_ShootBulletFwd(Lib.Bal.f_hardCarrierDistance, 1f, Lib.Bal.f_hardCarrierReloadTime));
        }

        // Turning starts only after the fade and the optional shooter setup have finished.
        StartCoroutine(IE_CircularMove());
    }

    private IEnumerator IE_CircularMove()
    {
        b_turnRight = Other.B_RandomBool();

        var f_randomTime = Random.Range(1.5f, 3f);

        var b_isAligned = false;

        // The check uses Unity's overloaded null, so a destroyed carrier counts as null and ends
        // this loop.
        while (cs_Carrier != null) //rotate while the carrier exists
        {
            //circular motion
            while (f_randomTime > 0f && !b_isAligned)
            {
                // The rotation and the countdown are skipped while paused, but the loop still
                // yields every physics step, so a burst lasts 1.5 to 3 seconds of unpaused time.
                if (PlayManager.b_isPause == false)
                {
                    if (b_turnRight)
                    {
                        r2d_Rigidbody.rotation += f_currentTurnSpeed * Time.fixedDeltaTime;
                    }
                    else
                    {
                        r2d_Rigidbody.rotation -= f_currentTurnSpeed * Time.fixedDeltaTime;
                    }

                    //Aligned with carrier check
                    if (cs_Carrier != null)
                    {
                        // The ray starts one unit ahead along the pawn's facing and only tests the
                        // enemy layer; hitting the carrier means the pawn is facing it.
                        var rh2d_Hit = Physics2D.Raycast(transform.position + transform.TransformDirection(Vector2.up), transform.TransformDirection(Vector2.up), 100f, Lib.Layer.i_enemyLayer);
                        if (rh2d_Hit.collider != null && rh2d_Hit.collider.gameObject == cs_Carrier.gameObject)
                        {
                            // Once aligned, the pawn holds still for one second, and the inner
                            // loop then ends early so a new direction and burst length are chosen.
                            b_isAligned = true;
                            yield return StartCoroutine(WaitForSecondsInPlay(1f));
                        }
                    }

                    f_randomTime -= Time.fixedDeltaTime;
                }
                yield return Coroutine.FixedUpdate;
            }

            b_turnRight = Other.B_RandomBool();
            b_isAligned = false;

            f_randomTime = Random.Range(1.5f, 3f);
            yield return StartCoroutine(WaitForSecondsInPlay(0.5f));
        }
        // After the carrier is gone, the pawn waits briefly and then removes itself through
        // Enemy_Control.
        yield return StartCoroutine(WaitForSecondsInPlay(0.5f, 1f));
        GetComponent<Enemy_Control>().V_Destroy();
    }

    void OnCollisionStay2D(Collision2D c2d_Col)
    {
        // Handles a wall contact at most once per 0.5 seconds, which keeps a lasting contact from
        // re-aiming the pawn every physics step.
        if(f_collisionTimer <= 0f)
        {
            if(c2d_Col.gameObject.CompareTag(Lib.Tag.s_wall))
            {
                if (cs_Carrier != null)
                {
                    //Direction towards carrier
                    v2_Point = ((cs_Carrier.transform.position - this.transform.position).normalized);
                    // Walls are part of the mask, so a wall between pawn and carrier blocks the
                    // ray and leads to the bounce branch instead.
                    i_layerMask = Lib.Layer.i_enemyLayer | Lib.Layer.i_wallLayer;
                    rh2d_Hit = Physics2D.Raycast((Vector2)this.transform.position + v2_Point, v2_Point, 100f, i_layerMask);
                    
                    //Carrier check
                    if (rh2d_Hit.collider != null && rh2d_Hit.collider.gameObject == cs_Carrier.gameObject)
                    {
                        // Subtracting 90 degrees makes the pawn's up axis point along v2_Point;
                        // for example, a carrier straight above gives atan2 = 90, so the rotation
                        // is 0.
                        f_rotation = Mathf.Atan2(v2_Point.y, v2_Point.x) * Mathf.Rad2Deg - 90f;
                        r2d_Rigidbody.rotation = f_rotation;
                    }
                    else
                    {
                        // The facing is mirrored about the wall normal; for example, facing up
                        // (0,1) against a ceiling normal (0,-1) gives (0,-1), which is rotation
                        // -180, so the pawn faces down. Flipping b_turnRight also reverses the
                        // spin in IE_CircularMove.
                        v2_Point = Vector3.Reflect(transform.up, c2d_Col.contacts[0].normal);

                        f_rotation = Mathf.Atan2(v2_Point.y, v2_Point.x) * Mathf.Rad2Deg - 90f;
                        r2d_Rigidbody.rotation = f_rotation;

                        b_turnRight = !b_turnRight;
                    }

                }
                else
                {
                    v2_Point = Vector3.Reflect(transform.up, c2d_Col.contacts[0].normal);

                    f_rotation = Mathf.Atan2(v2_Point.y, v2_Point.x) * Mathf.Rad2Deg - 90f;
                    r2d_Rigidbody.rotation = f_rotation;

                    b_turnRight = !b_turnRight;
                }
                
                f_collisionTimer = 0.5f;
            }
        }
    }

    void OnDestroy()
    {
        if (cs_Carrier != null)
        {
            cs_Carrier.i_pawnCnt--;
        }
    }
}
