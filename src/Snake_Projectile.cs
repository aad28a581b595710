/*
 * Player projectile that flies along its local up axis and tints itself with the player color.
 * When it hits an enemy, enemy pawn, bullet or wall, it spawns a blast and destroys itself.
 */
using UnityEngine;

public class Snake_Projectile : MonoBehaviour
{
    // Public
    public float f_moveSpeed;
    // Private
    private SpriteRenderer sr_Sprite;
    private Rigidbody2D r2d_Rigidbody;

    void Awake()
    {
        sr_Sprite = GetComponent<SpriteRenderer>();
        r2d_Rigidbody = GetComponent<Rigidbody2D>();
    }

    private void Start()
    {
        transform.parent = PlayManager.Instance.cs_PoolManager.go_poolContainer.transform;
        sr_Sprite.color = PlayManager.Instance.c_PlayerColor;
    }

    void Update()
    {
        // Read again every frame, so a change to PlayManager's player color shows on projectiles
        // already in flight.
        sr_Sprite.color = PlayManager.Instance.c_PlayerColor;
    }

    void FixedUpdate()
    {
        if (!PlayManager.b_isPause)
        {
            Vector2 v2Pos = transform.position;
            Vector2 v2Dir = transform.up;

            // Moves f_moveSpeed units per second, and does not move while the game is paused.
            r2d_Rigidbody.MovePosition(v2Pos + v2Dir * f_moveSpeed * Time.fixedDeltaTime);
        }
    }

    void OnTriggerEnter2D(Collider2D c2d_Col)
    {
        if (c2d_Col.gameObject.CompareTag(Lib.Tag.s_enemy) || c2d_Col.gameObject.CompareTag(Lib.Tag.s_enemyPawn) || c2d_Col.gameObject.CompareTag(Lib.Tag.s_bullet))
        {
            // Against targets the blast is placed one unit ahead along the projectile's facing;
            // against walls it sits on the projectile itself.
            Vector2 v2_Pos = transform.position + transform.TransformDirection(Vector3.up);

            Util.CreateObject.CS_Blast(v2_Pos, 1.0f);

            // Children are detached first so that destroying the projectile does not destroy them.
            transform.DetachChildren();
            Destroy(gameObject);
        }

        else if (c2d_Col.gameObject.CompareTag(Lib.Tag.s_wall))
        {
            Vector2 v2_Pos = transform.position;
            
            Util.CreateObject.CS_Blast(v2_Pos, 1.0f);

            transform.DetachChildren();
            Destroy(gameObject);
        }
    }
}
