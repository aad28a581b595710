/*
 * Shared movement base for enemy types. Subclasses set speeds with V_SpeedLevelCheck, set
 * b_isActive after their fade-in and start turning coroutines. FixedUpdate then pushes the body
 * forward along its facing. In the play scene each instance registers with the enemy manager. In
 * other scenes it is placed at random inside a container as a decorative moving object. Wall
 * contact reflects the heading and starts a short cooldown.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Enemy_Move : MonoBehaviour
{
    public float f_defaultMoveSpeed;
    public float f_defaultTurnSpeed;
    public bool b_circular;
    public bool b_isMut;

    [HideInInspector] public float f_currentMoveSpeed;
    [HideInInspector] public float f_currentTurnSpeed;

    protected bool b_isAggressive;
    protected bool b_turnRight;
    protected bool b_isActive;

    protected Rigidbody2D r2d_Rigidbody;

    protected Vector2 v2_Point;
    protected float f_rotation;
    protected float f_collisionTimer;

    void Awake()
    {
        r2d_Rigidbody = GetComponent<Rigidbody2D>();
        // Rotation is frozen so collisions cannot spin the body. Heading is changed only by
        // writing r2d_Rigidbody.rotation in code.
        r2d_Rigidbody.freezeRotation = true;

        if (SceneManager.GetActiveScene().buildIndex == Lib.Scn.i_02Play)
        {
            transform.parent = PlayManager.Instance.cs_EnemyManager.go_EnemyStorage.transform;
            PlayManager.Instance.cs_EnemyManager.cs_ActiveEnemyList.Add(this);
        }
        else
        {
            transform.parent = GameObject.Find("enemyContainer").transform;
            // Menu-scene enemies start at a random point within 20 units of the origin, with a
            // random heading.
            transform.position = Random.insideUnitCircle * 20f;
            r2d_Rigidbody.rotation = Random.Range(-180f, 180f);
        }
    }

    void Update()
    {
        //Timer that defines inactivity after collision with wall
        if (b_isActive)
        {
            if (f_collisionTimer > 0f)
                f_collisionTimer -= Time.deltaTime;
        }
    }

    void FixedUpdate()
    {
        if (!PlayManager.b_isPause && b_isActive)
        {
            // The body moves along its local up every physics step. At speed 5 and a 0.02 s step,
            // it moves 0.1 units per step.
            r2d_Rigidbody.MovePosition((Vector2)transform.position + (Vector2)transform.up * f_currentMoveSpeed * Time.fixedDeltaTime);
        }
    }

    void OnCollisionStay2D(Collision2D c2d_Col)
    {
        if (f_collisionTimer <= 0f)
        {
            if (c2d_Col.gameObject.CompareTag(Lib.Tag.s_wall))
            {
                // The heading is reflected off the first contact normal. Heading up (0,1) into a
                // ceiling with normal (0,-1) gives (0,-1), so Atan2 gives -90 and the rotation
                // becomes -180, facing down.
                v2_Point = Vector3.Reflect(transform.up, c2d_Col.contacts[0].normal);
                f_rotation = Mathf.Atan2(v2_Point.y, v2_Point.x) * Mathf.Rad2Deg - 90f;
                r2d_Rigidbody.rotation = f_rotation;
                // Flipping the turn direction steers away from the wall. Clearing b_isAggressive
                // ends a BlackEagle chase early.
                b_turnRight = !b_turnRight;
                b_isAggressive = false;
                // The 0.5 s cooldown stops the heading from being reflected again on every step
                // while the body is still touching the wall.
                f_collisionTimer = 0.5f;
            }
        }
    }

    /// <summary>
    /// Turns in one random direction for a random time between the two bounds, then picks a new
    /// direction and time, forever. The countdown stops while the game is paused. The coroutine
    /// ends only when the object goes away.
    /// </summary>
    protected IEnumerator IE_CircularMove(float f_minTime, float f_maxTime)
    {
        b_turnRight = Util.Other.B_RandomBool();
        float f_randomTime = Random.Range(f_minTime, f_maxTime);

        while (true)
        {
            if (!PlayManager.b_isPause)
            {
                while (f_randomTime > 0f)
                {
                    if (!PlayManager.b_isPause)
                    {
                        if (b_turnRight)
                            r2d_Rigidbody.rotation += f_currentTurnSpeed * Time.fixedDeltaTime;
                        else
                            r2d_Rigidbody.rotation -= f_currentTurnSpeed * Time.fixedDeltaTime;

                        f_randomTime -= Time.fixedDeltaTime;
                    }
                    yield return Coroutine.FixedUpdate;
                }
                b_turnRight = Util.Other.B_RandomBool();
                f_randomTime = Random.Range(f_minTime, f_maxTime);
            }
            yield return Coroutine.FixedUpdate;
        }
    }

    protected void V_SpeedLevelCheck(float f_normalPercent, float f_hardPercent, float f_proPercent)
    {
        // Speeds are multiplied in place, so calling this twice compounds the factors. A default
        // of 4 with a factor of 1.5 becomes 6. A difficulty outside the three cases leaves the
        // defaults unscaled but still copies them to the current speeds.
        if (SceneManager.GetActiveScene().buildIndex == Lib.Scn.i_02Play)
        {
            switch (PlayManager.i_level)
            {
                case LevelDifficulty.Normal:
                    f_defaultMoveSpeed *= f_normalPercent;
                    f_defaultTurnSpeed *= f_normalPercent;
                    break;
                case LevelDifficulty.Hard:
                    f_defaultMoveSpeed *= f_hardPercent;
                    f_defaultTurnSpeed *= f_hardPercent;
                    break;
                case LevelDifficulty.Professional:
                    f_defaultMoveSpeed *= f_proPercent;
                    f_defaultTurnSpeed *= f_proPercent;
                    break;
            }

            f_currentMoveSpeed = f_defaultMoveSpeed;
            f_currentTurnSpeed = f_defaultTurnSpeed;
        }
        else
        {
            // Outside the play scene the third factor is always used.
            f_defaultMoveSpeed *= f_proPercent;
            f_defaultTurnSpeed *= f_proPercent;

            f_currentMoveSpeed = f_defaultMoveSpeed;
            f_currentTurnSpeed = f_defaultTurnSpeed;
        }
    }
}
