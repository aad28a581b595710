/*
 * Runs a pooled enemy projectile that flies forward along its up axis, with missiles also steering
 * toward the player. OnEnable resets health and adds the projectile to the enemy manager's active
 * list. Damage comes from player, bomb and blast contacts, and both wall hits and death go through
 * V_Destroy. V_Destroy adds score, removes the projectile from the list and deactivates the object
 * instead of destroying it, and OnDisable then clears the transform for reuse.
 */
using UnityEngine;
using Util;
using static Coroutine;

public class Enemy_Projectile : MonoBehaviour
{
    public bool b_isMissile;
    public float f_defaultMoveSpeed;
    public float f_defaultTurnSpeed;

    [HideInInspector]
    public float f_currentMoveSpeed;
    [HideInInspector]
    public float f_currentTurnSpeed;

    /// <summary>
    /// Reset to 3 on each enable; for example, a single player contact takes 10 off, so 3 - 10 = -7
    /// and the projectile dies at once.
    /// </summary>
    float f_health;

    bool b_inBlast = false;
    Rigidbody2D r2d_Rigidbody;

    private Vector2 v2_Point;
    private float f_rotation;

    bool b_isActive = true;
    void Awake()
    {
        r2d_Rigidbody = GetComponent<Rigidbody2D>();
    }

    /// <summary>
    /// Start runs once for each component, so the speed scaling below is applied once and does not
    /// build up when the pooled object is enabled again.
    /// </summary>
    void Start()
    {
        //Speed changeup based on level
        V_SpeedLevelCheck(Lib.Bal.f_easyProjectile, Lib.Bal.f_normalProjectile, Lib.Bal.f_hardProjectile);
    }

    void OnEnable()
    {
        f_health = 3f;
        b_isActive = true;
        PlayManager.Instance.cs_EnemyManager.cs_ActiveProjectileList.Add(this);
    }

    void Update()
    {
        if(PlayManager.b_isPause == false && b_isActive)
        {
            if(b_inBlast)
            {
                // Blast damage is 15 per second. The flag is cleared before every physics step and
                // set again by OnTriggerStay2D while the projectile is inside the blast.
                f_health -= Lib.Bal.f_blastDamage * Time.deltaTime;
            }

            // Blast deaths are only processed while a player exists.
            if(f_health <= 0f && PlayManager.Instance.cs_Player)
            {
                V_Destroy(true);
            }
        }
    }
    void FixedUpdate()
    {
        // The blast flag is cleared here each physics step, so it stays set only while
        // OnTriggerStay2D keeps reporting a blast contact.
        b_inBlast = false;

        //Movement
        if(PlayManager.b_isPause == false)
        {
            //Move
            r2d_Rigidbody.MovePosition((Vector2)transform.position + (Vector2)transform.up * f_currentMoveSpeed * Time.fixedDeltaTime);

            //Aquire String
            if (b_isMissile && PlayManager.Instance.cs_Player != null)
            {
                v2_Point = (transform.position - PlayManager.Instance.cs_Player.transform.position);
                // The projectile-to-player vector is reversed relative to the heading, and adding
                // 90 makes the up axis face the player; for example, a player to the right gives
                // (-d,0), atan2 = 180, and 180 + 90 = 270, which turns up to point right.
                // LerpAngle takes the shortest way around and caps each step by the turn speed.
                f_rotation = Mathf.Atan2(v2_Point.y, v2_Point.x) * Mathf.Rad2Deg + 90f;
                r2d_Rigidbody.rotation = Mathf.LerpAngle(r2d_Rigidbody.rotation, f_rotation, f_currentTurnSpeed * Time.fixedDeltaTime);
            }
        }
    }

    //Deactivate at wall
    void OnCollisionEnter2D(Collision2D c2d_Col)
    {
        if(c2d_Col.gameObject.CompareTag(Lib.Tag.s_wall))
        {
            V_Destroy(false);
        }
    }

    //Deactivate at damage
    void OnTriggerEnter2D(Collider2D c2d_Col)
    {
        if (c2d_Col.gameObject.CompareTag(Lib.Tag.s_player))
        {
            f_health -= 10f;
            if (f_health <= 0f)
            {
                V_Destroy(true);
            }
        }
        else if (c2d_Col.gameObject.CompareTag(Lib.Tag.s_bomb))
        {
            // Bomb damage only lowers health here; the health check in Update ends the projectile
            // later.
            f_health -= Lib.Bal.f_bombDamage;
        }
        else if(c2d_Col.transform.name == "playerEMP2D(Clone)")
        {
            V_Destroy(true);
        }
    }

    void OnTriggerStay2D(Collider2D c2d_Col)
    {
        if (PlayManager.b_isPause == false)
        {
            if (c2d_Col.gameObject.CompareTag(Lib.Tag.s_blast))
            {
                b_inBlast = true;
            }
        }
    }
    
    /// <summary>
    /// The b_isActive guard makes repeated calls in the same frame do nothing, so score, the
    /// destroy effect and the list removal happen once. A missile is worth 2 points and any other
    /// projectile 1, and a wall hit gives no points.
    /// </summary>
    private void V_Destroy(bool b_scoreCnt)
    {
        if (b_isActive)
        {
            b_isActive = false;
            CreateObject.CS_EnemyDestroy(transform.position, transform.localScale.x);
            if (b_scoreCnt)
            {
                if (b_isMissile)
                {
                    PlayManager.Instance.i_score += 2;
                }
                else
                {
                    PlayManager.Instance.i_score++;
                }
            }

            PlayManager.Instance.cs_EnemyManager.cs_ActiveProjectileList.Remove(this);
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The first argument applies on Normal, the second on Hard and the third on Professional. Any
    /// other level leaves the inspector defaults as they are, and either way the current speeds are
    /// copied from the defaults.
    /// </summary>
    private void V_SpeedLevelCheck(float f_normalPercent, float f_hardPercent, float f_proPercent)
    {
        //Speed changeup based on level
        switch (PlayManager.i_level)
        {
            case LevelDifficulty.Normal:
                {
                    f_defaultMoveSpeed *= f_normalPercent;
                    f_defaultTurnSpeed *= f_normalPercent;
                    break;
                }

            case LevelDifficulty.Hard:
                {
                    f_defaultMoveSpeed *= f_hardPercent;
                    f_defaultTurnSpeed *= f_hardPercent;
                    break;
                }

            case LevelDifficulty.Professional:
                {
                    f_defaultMoveSpeed *= f_proPercent;
                    f_defaultTurnSpeed *= f_proPercent;
                    break;
                }

            default:
                break;
        }

        f_currentMoveSpeed = f_defaultMoveSpeed;
        f_currentTurnSpeed = f_defaultTurnSpeed;
    }

    void OnDisable()
    {
        // Clears position and rotation so the next reuse from the pool starts from a known
        // transform.
        transform.position = Vector2.zero;
        transform.eulerAngles = Vector3.zero;
    }
}
