/*
 * Shrinks and restores a circular collider while driving every cached child piece's move and fade
 * animation. Awake caches the Pillar_PrimMove components under this object and the collider's
 * starting radius. IE_FadeOut plays a sound, waits through Coroutine.WaitForSecondsInPlay(0.1f),
 * starts each child's IE_OnEnable, then shrinks the radius until it can switch the collider off.
 * IE_FadeIn reverses this: it starts each child's IE_OnDisable, spawns a cleaner object,
 * re-enables the collider and grows the radius back. Both coroutines write the radius and
 * b_isActive, so running them at once would push the radius in opposite directions.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Pillar_Control : MonoBehaviour
{
    public bool                  b_isActive;
    private GameObject           go_Cleaner;
    private CircleCollider2D     cc2d_Circle;
    private float                f_originalColliderRadius;
    /// <summary>
    /// Filled once in Awake, so pieces added under this object later are not animated.
    /// </summary>
    private List<Pillar_PrimMove> cs_PrimList = new List<Pillar_PrimMove>();
    #region UPDATE
    private void Awake ()
    {
        go_Cleaner    = Resources.Load<GameObject>(Lib.Dir.s_cleaner);

        foreach(Pillar_PrimMove cs_Prim in GetComponentsInChildren<Pillar_PrimMove>())
        {
            cs_PrimList.Add(cs_Prim);
        }
        cc2d_Circle              = GetComponent<CircleCollider2D>();
        // Kept so IE_FadeIn can grow the radius back to the scene value and snap exactly onto it.
        f_originalColliderRadius = cc2d_Circle.radius;
    }
    #endregion
    #region COROUTINE
    public IEnumerator IE_FadeOut()
    {
        b_isActive = true;
        AudioManager.Instance.V_PlayClip(Lib.Aud.i_eventOpen, Lib.Aud.f_eventOpen);
        yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(0.1f));

        foreach(Pillar_PrimMove cs_Prim in cs_PrimList)
        {
            cs_Prim.StartCoroutine(cs_Prim.IE_OnEnable());
        }

        // The radius drops by 0.5 per second of fixed time while unpaused; from a radius of 1 the
        // loop runs about 1.8 s before reaching 0.1 or less.
        while(cc2d_Circle.radius > 0.1f)
        {
            if(PlayManager.b_isPause == false)
            {
                cc2d_Circle.radius -= Time.fixedDeltaTime * 0.5f;
            }
            yield return Coroutine.FixedUpdate;
        }
		cc2d_Circle.enabled = false;
    }
    public IEnumerator IE_FadeIn()
    {
        b_isActive = false;
        AudioManager.Instance.V_PlayClip(Lib.Aud.i_eventClose, Lib.Aud.f_eventClose);

        foreach(Pillar_PrimMove cs_Prim in cs_PrimList)
        {
            cs_Prim.StartCoroutine(cs_Prim.IE_OnDisable());
        }
		
		Util.CreateObject.CS_Cleaner(go_Cleaner, gameObject, 0.5f, 0f);
		cc2d_Circle.enabled = true;
		
		while(cc2d_Circle.radius < f_originalColliderRadius)
        {
            if(PlayManager.b_isPause == false)
            {
                cc2d_Circle.radius += Time.fixedDeltaTime * 0.5f;
            }
            yield return Coroutine.FixedUpdate;
        }
		// Fixed-size steps overshoot the target, so the radius is set back to the exact original.
		cc2d_Circle.radius = f_originalColliderRadius;
    }
    #endregion
}
