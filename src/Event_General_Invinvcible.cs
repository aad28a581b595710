/*
 * Grants timed invincibility when the player completes the area. It uses the same fill-and-hide
 * loop over the move prims as the other area events. When the last prim is visible, it plays a
 * sound, starts the shared one-second invincibility and the head's own invincibility for
 * f_invincibleTime. It tears the event down one second later.
 */
using UnityEngine;
using System.Collections;

public class Event_General_Invinvcible : Event_General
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

            // Hides visible prims from the end at 0.1 s each while the player is outside, the head
            // is gone or the event is no longer active. It stops early once all three conditions
            // hold again.
            if (b_playerEnter == false || this.cs_Head == null || b_isActive == false)
            {
                for (int i = cs_PrimArray.Length - 1; i >= 0; i--)
                {
                    if (cs_PrimArray[i].b_isVisible == true)
                    {
                        cs_PrimArray[i].b_isVisible = false;

                        yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(0.1f));
                    }

                    if (b_playerEnter == true && this.cs_Head != null && b_isActive == true)
                        break;

                    yield return Coroutine.WaitPause;
                }
            }

            #endregion

            #region .  Enable PrimMove  .

            // Shows hidden prims in index order at 0.15 s each, and stops early if any condition
            // fails.
            if (b_playerEnter == true && this.cs_Head != null && b_isActive == true)
            {
                for (int i = 0; i < cs_PrimArray.Length; i++)
                {
                    if (cs_PrimArray[i].b_isVisible == false)
                    {
                        cs_PrimArray[i].b_isVisible = true;

                        yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(0.15f));
                    }

                    if (b_playerEnter == false || this.cs_Head == null || b_isActive == false)
                        break;

                    yield return Coroutine.WaitPause;
                }
            }

            #endregion


            // Checking the last prim is enough, because the visible prims always form a prefix of
            // the array.
            if (this.cs_PrimArray[this.cs_PrimArray.Length - 1].b_isVisible == true) // last prim enable
            {
                b_eventActivateOn = true;
            }

            yield return Coroutine.WaitPause;
        }

        // If the head is null, no invincibility is granted, but teardown still runs.
        if (this.cs_Head != null)
        {
            // 마법 발동 헤드 투명화 1초
            AudioManager.Instance.V_PlayClip(Lib.Aud.i_event, Lib.Aud.f_event);
            cs_Head.StartCoroutine(Util.Player.IE_Invincible(1f));
            // Two coroutines run on the head: the shared one-second effect and the head's own
            // invincibility for f_invincibleTime.
            cs_Head.StartCoroutine(cs_Head.IE_Invincible(Lib.Bal.f_invincibleTime));
        }


        yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(1f));

        StartCoroutine(IE_OnDisable());
    }
}
