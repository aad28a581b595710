/*
 * Rains time bombs after the player completes the area. It fills the area's move prims through the
 * same polled loop as the other area events. On completion, it plays a sound, gives the head one
 * second of invincibility and creates f_nuclearBombCnt time bombs at the event's position, one per
 * wait step. It tears the event down 2.75 s later.
 */
using UnityEngine;
using System.Collections;

public class Event_General_Nuclear : Event_General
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

            // Hides visible prims from the end, 0.1 s each, until the player is back inside with a
            // head present and the event is active.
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

            // Shows hidden prims from index 0, 0.15 s each, and breaks as soon as any condition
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


            // The visible prims form a prefix, so the last one being visible means all of them
            // are.
            if (this.cs_PrimArray[this.cs_PrimArray.Length - 1].b_isVisible == true) // last prim enable
            {
                b_eventActivateOn = true;
            }

            yield return Coroutine.WaitPause;
        }

        if (this.cs_Head != null)
        {
            // 마법 발동 헤드 투명화 1초
            AudioManager.Instance.V_PlayClip(Lib.Aud.i_event, Lib.Aud.f_event);
            cs_Head.StartCoroutine(Util.Player.IE_Invincible(1f));
            // The blast coroutine is hosted on the head and receives this event's position as a
            // value.
            cs_Head.StartCoroutine(IE_NuclearBlast(transform.position));
        }

        // This wait is longer than in the sibling events before teardown starts.
        yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(2.75f));

        StartCoroutine(IE_OnDisable());
    }

    private IEnumerator IE_NuclearBlast(Vector2 v2_Position)
    {
        // Each time bomb gets a fresh Random.Range(0f, 3f) value as its fourth argument, so bombs
        // created in the same burst differ there.
        for (int i = 0; i < Lib.Bal.f_nuclearBombCnt; i++)
        {
            Util.CreateObject.CS_TimeBomb(v2_Position, 2, 7.5f, Random.Range(0f, 3f), 1);
            yield return Coroutine.WaitPause;
        }
    }

}
