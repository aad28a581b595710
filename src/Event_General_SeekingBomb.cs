/*
 * Sends homing bombs after the player completes the area. It fills the move prims through the same
 * polled loop as the other area events. Its conditions check only b_playerEnter and the head, not
 * b_isActive. On completion, it plays a sound, gives the head one second of invincibility and
 * spawns five pooled bombs. Each bomb runs IE_Seeker, which steers it toward a random active enemy
 * and picks a new one whenever its target disappears. Teardown starts one second later.
 */
using UnityEngine;
using System.Collections;

public class Event_General_SeekingBomb : Event_General
{
    private Snake_Body_Head         cs_Head          =   null;


    private void Awake()
    {
        V_ParentAwake();

        this.cs_Head   = PlayManager.Instance.cs_Player;
    }

    private void Start()
    {
        Util.CreateNGUI.CS_Indicator(GameObject.Find("game_Panel"), this);

        StartCoroutine(IE_OnEnable());
        StartCoroutine(IE_Activate());
    }

    private IEnumerator IE_Activate()
    {
        bool b_eventActivateOn = false;

        while (b_eventActivateOn == false)
        {
            #region .  Disable PrimMove  .

            // b_isActive is not tested here, so the enable timer ending does not reverse progress.
            // Its teardown destroys this object, which stops this coroutine.
            if (b_playerEnter == false || this.cs_Head == null)
            {
                for (int i = cs_PrimArray.Length - 1; i >= 0; i--)
                {
                    if (cs_PrimArray[i].b_isVisible == true)
                    {
                        cs_PrimArray[i].b_isVisible =   false;

                        yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(0.1f));
                    }

                    if (b_playerEnter == true && this.cs_Head != null)
                        break;

                    yield return Coroutine.WaitPause;
                }
            }

            #endregion

            #region .  Enable PrimMove  .

            if (b_playerEnter == true && this.cs_Head != null)
            {
                for (int i = 0;  i < cs_PrimArray.Length; i++)
                {
                    if (cs_PrimArray[i].b_isVisible == false)
                    {
                        cs_PrimArray[i].b_isVisible =   true;

                        yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(0.15f));
                    }

                    if (b_playerEnter == false || this.cs_Head == null)
                        break;

                    yield return Coroutine.WaitPause;
                }
            }

            #endregion


            if (this.cs_PrimArray[this.cs_PrimArray.Length - 1].b_isVisible == true) // last prim enable
            {
                b_eventActivateOn  =   true;
            }

            yield return Coroutine.WaitPause;
        }

        if (this.cs_Head != null)
        {
            // 마법 발동 헤드 투명화 1초
            AudioManager.Instance.V_PlayClip(Lib.Aud.i_event, Lib.Aud.f_event);
            cs_Head.StartCoroutine(Util.Player.IE_Invincible(1f));
            cs_Head.StartCoroutine(IE_SeekingBombs());
        }


        yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(1f));

        StartCoroutine(IE_OnDisable());
    }

    private IEnumerator IE_SeekingBombs()
    {
        // Five bombs at most, one per wait step. The loop is hosted on the head, so it reads
        // b_isActive to stop once teardown has begun.
        for (int i = 0; i < 5; i++)
        {
            if (b_isActive == false)
                yield break;

            Snake_Bomb  cs_Bomb =   PlayManager.Instance.cs_PoolManager.CS_PooledBomb(transform.position, 1f);
            // Each seeker runs on its own bomb's component, not on this event.
            cs_Bomb.StartCoroutine(IE_Seeker(cs_Bomb));

            yield return Coroutine.WaitPause;
        }
    }

    public IEnumerator IE_Seeker(Snake_Bomb cs_Bomb)
    {
        while (true)
        {
            int         i_enemyCnt  =   PlayManager.Instance.cs_EnemyManager.cs_ActiveEnemyList.Count;

            // With no active enemies, the seeker waits one step and checks again.
            if (i_enemyCnt == 0)
            {
                yield return Coroutine.WaitPause;
                continue;
            }

            // The target is picked uniformly from the active enemy list. Once its object is
            // destroyed, the Transform compares equal to null and the outer loop picks a new
            // target.
            Transform   t_Target    =   PlayManager.Instance.cs_EnemyManager.cs_ActiveEnemyList[Random.Range(0, i_enemyCnt)].transform;
            float       f_speed     =   0f;

            while (t_Target != null)
            {
                // 포즈가 되어있지 않다면
                if (PlayManager.b_isPause == false)
                {
                    // Atan2 gives the angle of the target-to-bomb vector. Adding 90° turns the
                    // bomb's local up axis toward the target. For example, a target straight to
                    // the right gives (-1, 0), 180°, then 270°, and up rotated 270° points along
                    // +x.
                    Vector2     v2_Point    =   cs_Bomb.transform.position - t_Target.position;
                    float       f_rotation  =   Mathf.Atan2(v2_Point.y, v2_Point.x) * Mathf.Rad2Deg + 90f;

                    cs_Bomb.transform.rotation = Quaternion.Euler(0, 0, f_rotation);

                    // Speed rises by 5 units/s for every second of unpaused fixed steps. After 1 s
                    // the bomb moves at 5 units/s. The speed resets only when a new target is
                    // picked.
                    f_speed +=  Time.fixedDeltaTime * 5f;

                    cs_Bomb.transform.Translate(Vector2.up * f_speed * Time.fixedDeltaTime);
                }


                yield return Coroutine.FixedUpdate;
            }

            yield return Coroutine.WaitPause;
        }
    }

}
