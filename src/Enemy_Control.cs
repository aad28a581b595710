/*
 * Enemy health, damage intake and death handling. Trigger callbacks subtract contact damage and
 * set a blast flag, and Update applies continuous blast damage. V_Destroy runs the death sequence
 * once: it spawns the explosion, counts an achievement, adds the score and unregisters the enemy
 * from the manager's active list.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Enemy_Control : MonoBehaviour
{
    public int i_score;
    public float f_health;

    bool b_inBlast;

    bool b_isActive = true;

    void Awake()
    {
        // Destroy(this) removes only this component. Outside the play scene, enemies still exist
        // and move but take no damage and never die here.
        if (SceneManager.GetActiveScene().buildIndex != Lib.Scn.i_02Play)
            Destroy(this);
    }

    void Update()
    {
        if (!PlayManager.b_isPause && b_isActive)
        {
            // Blast flag is cleared before each physics step and set again by OnTriggerStay2D, so
            // damage is 15 per second only while overlapping, at any frame rate.
            if (b_inBlast)
            {
                f_health -= Lib.Bal.f_blastDamage * Time.deltaTime;
            }

            // Death from health loss is applied here only while a player exists. With no player,
            // health can stay at or below zero without destroying the enemy.
            if (f_health <= 0f && PlayManager.Instance.cs_Player)
                V_Destroy();
        }
    }

    void FixedUpdate()
    {
        b_inBlast = false;
    }

    void OnTriggerEnter2D(Collider2D c2d_Col)
    {
        if (c2d_Col.gameObject.CompareTag(Lib.Tag.s_player))
        {
            f_health -= 10f;
            // Contact with the player deals 10 damage and checks death at once. Bomb damage below
            // waits for the next Update to check death.
            if (f_health <= 0) V_Destroy();
        }
        else if (c2d_Col.gameObject.CompareTag(Lib.Tag.s_bomb))
            f_health -= Lib.Bal.f_bombDamage;
    }

    void OnTriggerStay2D(Collider2D c2d_Col)
    {
        if (!PlayManager.b_isPause)
        {
            if (c2d_Col.gameObject.CompareTag(Lib.Tag.s_blast))
                b_inBlast = true;
            // The EMP object is matched by its instance name. It sets the blast flag and also
            // subtracts damage itself on every physics step, so it drains health on top of the
            // Update drain.
            if (c2d_Col.gameObject.name == "playerEMP2D(Clone)")
            {
                b_inBlast = true;
                f_health -= Lib.Bal.f_blastDamage * Time.deltaTime;
            }
        }
    }

    public void V_Destroy()
    {
        // The b_isActive guard makes repeated calls harmless. The first call disables every later
        // damage and death path.
        if (b_isActive)
        {
            b_isActive = false;

            // The explosion is sized at twice the enemy's x scale, so a scale of 1.5 gives an
            // effect of size 3.
            Util.CreateObject.CS_EnemyDestroy(transform.position, transform.localScale.x * 2f);

            if (gameObject.CompareTag(Lib.Tag.s_enemy))
            {
                // Enemies with the enemy tag need an Enemy_Move component here, because its
                // b_isMut decides which achievement counter increases.
                if (GetComponent<Enemy_Move>().b_isMut) Util.Achievements.I_AddCnt(Lib.Pref.s_classicMutDestroyCnt);
                else Util.Achievements.I_AddCnt(Lib.Pref.s_classicNormalDestroyCnt);
            }

            PlayManager.Instance.i_score += i_score;
            // This removal pairs with the Add in Enemy_Move.Awake and keeps the manager's active
            // list free of destroyed enemies.
            PlayManager.Instance.cs_EnemyManager.cs_ActiveEnemyList.Remove(GetComponent<Enemy_Move>());
            Destroy(gameObject);
        }
    }
}
