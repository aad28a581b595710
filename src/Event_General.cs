/*
 * Runs a player-triggered area event. V_ParentAwake moves the object under the event container and
 * caches three basic prims, a countdown and twenty move prims. A subclass then starts IE_OnEnable,
 * which fades the linked pillar out, fades the event visuals in, waits f_eventOnTime and starts
 * IE_OnDisable. That teardown fades everything out, fades the pillar back in and destroys the
 * object. The trigger callbacks keep b_playerEnter current for subclass coroutines to poll, and
 * b_isActive is true only from the start of IE_OnEnable until teardown begins.
 */
using UnityEngine;
using System.Collections;

public class Event_General : MonoBehaviour
{

    public Pillar_Control   cs_Pillar   =   null;
    public bool             b_isActive  =   false;

    protected bool                b_playerEnter     =   false;   // Player가 Area에 들어왔는지 체크
    /// <summary>
    /// Filled from the first twenty children of "back" in child order, so "back" needs at least
    /// twenty children, each with Event_PrimMove.
    /// </summary>
    protected Event_PrimMove[]    cs_PrimArray      =   new Event_PrimMove[20];
    private Event_PrimBasic[]     cs_PrimBasicArray =   new Event_PrimBasic[3];
    private Event_CountDown       cs_CountDown      =   null;

    /// <summary>
    /// Subclasses call this from Awake. It must run before any coroutine here, since each later
    /// step uses the cached prims and countdown.
    /// </summary>
    protected void V_ParentAwake()
    {
        this.transform.parent   =   PlayManager.Instance.cs_EventManager.go_EventContainer.transform;

        this.cs_PrimBasicArray[0]   =   transform.FindChild("back").GetComponent<Event_PrimBasic>();
        this.cs_PrimBasicArray[1]   =   transform.FindChild("magicCircle").GetComponent<Event_PrimBasic>();
        this.cs_PrimBasicArray[2]   =   transform.FindChild("magicOutline").GetComponent<Event_PrimBasic>();
        this.cs_CountDown           =   transform.FindChild("countDown").GetComponent<Event_CountDown>();

        for (int i = 0; i < cs_PrimArray.Length; i++)
        {
            this.cs_PrimArray[i]    =   transform.FindChild("back").GetChild(i).GetComponent<Event_PrimMove>();
        }
    }

    // -------------------------------------------------------------
    // 충돌 체크
    // -------------------------------------------------------------
    void OnTriggerEnter2D(Collider2D c2d_Col)
    {
        if (c2d_Col.CompareTag(Lib.Tag.s_player) == true)
            this.b_playerEnter  =   true;
    }
    void OnTriggerExit2D(Collider2D c2d_Col)
    {
        if (c2d_Col.CompareTag(Lib.Tag.s_player) == true)
            this.b_playerEnter  =   false;
    }

    // -------------------------------------------------------------
    // 이벤트 On/Off
    // -------------------------------------------------------------
    protected IEnumerator IE_OnEnable()
    {
        this.b_isActive =   true;

        // Started on the pillar's own component rather than on this event, and not awaited.
        cs_Pillar.StartCoroutine(cs_Pillar.IE_FadeOut());

        yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(1f));

        foreach (Event_PrimBasic cs_Prim in cs_PrimBasicArray)
        {
            cs_Prim.StartCoroutine(cs_Prim.IE_OnEnable());
        }

        cs_CountDown.StartCoroutine(cs_CountDown.IE_FadeIn());

        yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(Lib.Bal.f_eventOnTime));

        // Started rather than yielded, so this coroutine ends while teardown runs on its own.
        StartCoroutine(IE_OnDisable());
    }

    protected IEnumerator IE_OnDisable()
    {
        // This guard makes teardown run once. Both this class's timer and a subclass's activation
        // path call IE_OnDisable, and the later call finds b_isActive already false and does
        // nothing.
        if (b_isActive == true)
        {
            this.b_isActive    =   false;

            foreach (Event_PrimMove cs_Prim in cs_PrimArray)
            {
                cs_Prim.StartCoroutine(cs_Prim.IE_OnDisable());
            }
            foreach (Event_PrimBasic cs_Prim in cs_PrimBasicArray)
            {
                cs_Prim.StartCoroutine(cs_Prim.IE_OnDisable());
            }

            cs_CountDown.StartCoroutine(cs_CountDown.IE_FadeOut());

            yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(Lib.Bal.f_eventDeactivationTime));

            // Started on the pillar's component rather than on this event, just before Destroy.
            cs_Pillar.StartCoroutine(cs_Pillar.IE_FadeIn());

            Destroy(this.gameObject);
        }
    }
}
