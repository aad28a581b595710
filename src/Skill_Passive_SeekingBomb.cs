/*
 * Passive skill that repeatedly launches the snake's tail bomb at the nearest enemy in line of
 * sight. Start is itself an endless coroutine: while the body list has segments, it takes the last
 * joint and asks T_NearestEnemy for a target. If there is one, it hands the bomb to IE_Seeker and
 * then waits the cooldown. Update only drives the reload display, so f_reloadPer tracks that wait.
 */
using UnityEngine;
using System.Collections;

public class Skill_Passive_SeekingBomb : Skill
{
    /*==============================
     *수동 기술 - 추적 폭탄
     *Target - 플레이어
     *==============================*/
    #region UPDATE
    private IEnumerator Start()
    {
        f_reloadTimer       = f_value;
        V_SetButton();

        Snake_Body_Head cs_Head = PlayManager.Instance.cs_Player;

        while(true)
        {
            while (cs_Head.cs_BodyList.Count != 0)
            {
                // Each pass checks the current last segment, so the target search repeats every
                // frame while no enemy qualifies.
                Snake_Body_Joint cs_Joint = (Snake_Body_Joint)cs_Head.cs_BodyList[cs_Head.cs_BodyList.Count - 1];
                Snake_Bomb cs_Bomb = cs_Joint.GetComponent<Snake_Bomb>();
                Transform t_Target = T_NearestEnemy(cs_Bomb.transform);

                if (t_Target != null)
                {
                    cs_Joint.enabled = false;
                    cs_Bomb.StartCoroutine(IE_Seeker(cs_Bomb, t_Target));
                    
                    // The timer restarts together with the wait below, which is given the same
                    // length of f_value − f_encryptionFloat.
                    f_reloadTimer   = f_encryptionFloat;

                    yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(f_value - f_encryptionFloat));
                }
                // Yields once per pass, so the search never repeats within a single frame.
                yield return Coroutine.WaitPause;
            }
            // Waits a frame at a time while the snake has no segments.
            yield return Coroutine.WaitPause;
        }
    }
    private void Update()
    {
        if (f_reloadTimer < f_value)
        {
            if (PlayManager.b_isPause == false)
            {
                f_reloadTimer += Time.deltaTime;
            }
        }
        else
        {
            f_reloadTimer = f_value;
        }
        f_reloadPer = (f_reloadTimer - f_encryptionFloat) / (f_value - f_encryptionFloat);
    }
    #endregion
    #region COROUTINE
    public IEnumerator IE_Seeker(Snake_Bomb cs_Bomb, Transform t_Target)
    {
        float f_speed       = 0f;
        while (t_Target != null)
        {
            if (PlayManager.b_isPause == false)
            {

                Vector2 v2_Point            = cs_Bomb.transform.position - t_Target.position;
                // Adding 90 degrees to the angle of the target-to-bomb vector points the bomb's
                // local up axis straight at the target.
                float f_rotation            = Mathf.Atan2(v2_Point.y, v2_Point.x) * Mathf.Rad2Deg + 90f;
                cs_Bomb.r2d_Rigidbody.rotation    = f_rotation;
                // Speed starts at zero and rises by 5 units per second every second, so after 1 s
                // the bomb moves at 5 units per second.
                f_speed            += Time.fixedDeltaTime * 5f;

                cs_Bomb.r2d_Rigidbody.MovePosition((Vector2)cs_Bomb.transform.position + (Vector2)cs_Bomb.transform.up * f_speed * Time.fixedDeltaTime);
            }
            yield return Coroutine.FixedUpdate;
        }
        // Once the target is gone, the bomb detaches with fixed arguments 1.5 and 2, whereas
        // DetachLastBomb scales its arguments by the head's blast radius.
        cs_Bomb.StartCoroutine(cs_Bomb.IE_Detach(1.5f, 2f));
    }
    #endregion
    #region METHOD
    private Transform T_NearestEnemy(Transform t_Bomb)
    {
        int i_enemyCnt      = PlayManager.Instance.cs_EnemyManager.cs_ActiveEnemyList.Count;
        Transform t_Nearest = null;
        // Starting at 100 means an enemy farther than 100 units is never chosen, whatever
        // f_seekerMaxDistance is.
        float prevDist      = 100f;
        for (int i = 0; i < i_enemyCnt; i++)
        {
            Transform target    = PlayManager.Instance.cs_EnemyManager.cs_ActiveEnemyList[i].transform;
            float distance      = Vector2.Distance(target.position, t_Bomb.position);
            if (distance < Lib.Bal.f_seekerMaxDistance)
            {
                Vector2 point   = (target.position - t_Bomb.position).normalized;
                int layerMask   = Lib.Layer.i_enemyLayer | Lib.Layer.i_wallLayer;
                // Casts a ray from the bomb toward the enemy against the enemy and wall layers, so
                // a wall hit first rules the candidate out.
                RaycastHit2D r2d_Hit    = Physics2D.Raycast(t_Bomb.position, point, Lib.Bal.f_seekerMaxDistance, layerMask);
                // The first collider hit only needs the enemy tag, so another enemy standing in
                // front also lets this candidate count.
                if (r2d_Hit.collider != null && r2d_Hit.collider.CompareTag(Lib.Tag.s_enemy))
                {
                    float curDist   = Vector2.Distance(t_Bomb.position, target.position);
                    if (curDist < prevDist)
                    {
                        t_Nearest   = target;
                        prevDist    = curDist;
                    }
                }
            }
        }
        // Returns null when no enemy qualifies, and Start then launches nothing on that pass.
        return t_Nearest;
    }
    private void V_SetButton()
    {
        NGUIPlay_SkillButton cs_NGUIPlay_SkillButton = GameObject.Find("skill_Container").GetComponent<NGUIPlay_SkillButton>();
        cs_NGUIPlay_SkillButton.StartCoroutine(cs_NGUIPlay_SkillButton.IE_PassiveSkill(this));
    }
    #endregion
}
