/*
 * Spawns guard bombs once the player has filled the area's twenty move prims. The player must stay
 * inside while the prims light one by one. Leaving the area, losing the head reference or
 * b_isActive turning false hides them again, starting from the end. When the last prim is visible,
 * it plays a sound, gives the head a short invincibility and scatters pooled bombs around the
 * event, each with an enabled Snake_BombGuard. After 1.25 s it tears the event down. Start runs
 * the shared enable sequence and this activation loop side by side.
 */
using UnityEngine;
using System.Collections;

public class Event_General_BombGuard : Event_General
{
    private Snake_Body_Head         cs_Head          =   null;


    private void Awake()
    {
        V_ParentAwake();

        // Read once in Awake. If it is null, the prims never fill and no reward is given.
        this.cs_Head   = PlayManager.Instance.cs_Player;
    }

    private void Start()
    {
        Util.CreateNGUI.CS_Indicator(GameObject.Find("game_Panel"), this);

        StartCoroutine(IE_OnEnable());
        // IE_OnEnable is started first and sets b_isActive before its first yield, so the flag is
        // already true when this loop first checks it.
        StartCoroutine(IE_Activate());
    }

    private IEnumerator IE_Activate()
    {
        bool    b_eventActivateOn   =   false;

        while (b_eventActivateOn == false)
        {
            #region .  Disable PrimMove  .

            // The hide branch walks down from the last prim, waiting 0.1 s only for prims it
            // actually hides. It breaks as soon as all three conditions hold again, so progress
            // resumes from the prims still shown.
            if (b_playerEnter == false || this.cs_Head == null || b_isActive == false)
            {
                for (int i = cs_PrimArray.Length - 1; i >= 0; i--)
                {
                    if (cs_PrimArray[i].b_isVisible == true)
                    {
                        cs_PrimArray[i].b_isVisible =   false;

                        yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(0.1f));
                    }

                    if (b_playerEnter == true && this.cs_Head != null && b_isActive == true)
                        break;

                    yield return Coroutine.WaitPause;
                }
            }

            #endregion

            #region .  Enable PrimMove  .

            // The fill branch waits 0.15 s per newly shown prim. Filling all twenty from empty
            // takes at least 20 × 0.15 = 3 s of unpaused time.
            if (b_playerEnter == true && this.cs_Head != null && b_isActive == true)
            {
                for (int i = 0;  i < cs_PrimArray.Length; i++)
                {
                    if (cs_PrimArray[i].b_isVisible == false)
                    {
                        cs_PrimArray[i].b_isVisible =   true;

                        yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(0.15f));
                    }

                    if (b_playerEnter == false || this.cs_Head == null || b_isActive == false)
                        break;

                    yield return Coroutine.WaitPause;
                }
            }

            #endregion


            // The visible prims always form a prefix, because filling goes up from index 0 and
            // hiding comes down from the end. So the last prim being visible means every prim is.
            if (this.cs_PrimArray[this.cs_PrimArray.Length - 1].b_isVisible == true) // last prim enable
            {
                b_eventActivateOn  =   true;
            }

            yield return Coroutine.WaitPause;
        }

        // With no head, the reward is skipped, but teardown still follows the delay.
        if (this.cs_Head != null)
        {
            // 마법 발동 헤드 투명화 1초
            AudioManager.Instance.V_PlayClip(Lib.Aud.i_event, Lib.Aud.f_event);
            cs_Head.StartCoroutine(Util.Player.IE_Invincible(1f));
            // The spawning coroutine is hosted on the head and gets this event's position as a
            // value.
            cs_Head.StartCoroutine(IE_BombGuard(transform.position));
        }


        yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(1.25f));

        StartCoroutine(IE_OnDisable());
    }

    private IEnumerator IE_BombGuard(Vector2 v2_Position)
    {
        Vector2     v2_BombScale    = new Vector2(0.75f, 0.75f);

        for (int i = 0; i < Lib.Bal.f_bombGuardCnt; i++)
        {
            // The bomb is taken from the pool at this event's position and then moved to a random
            // point within 2 units of v2_Position, with a random spin.
            Snake_Bomb    cs_Bomb    =   PlayManager.Instance.cs_PoolManager.CS_PooledBomb(transform.position, 1.25f);

            cs_Bomb.transform.position  =   v2_Position + Random.insideUnitCircle * 2;
            cs_Bomb.transform.rotation  =   Quaternion.Euler(0f, 0f, Random.Range(-180f, 180f));
            cs_Bomb.sr_Renderer.transform.localScale    =   v2_BombScale;

            Snake_BombGuard cs_BombGuard    =   cs_Bomb.GetComponent<Snake_BombGuard>();

            // A reused pooled bomb may already have the component, so it is added the first time
            // and re-enabled after that.
            if (cs_BombGuard == null)
                cs_Bomb.gameObject.AddComponent<Snake_BombGuard>();
            else
                cs_BombGuard.enabled    =   true;


            yield return Coroutine.WaitPause;
        }
    }

}
