/*
 * Moves one pillar piece out and fades it, then reverses both, under the control of
 * Pillar_Control. Start records the resting position and the direction from the parent to this
 * piece, and both coroutines move along that direction in fixed-time steps that advance only while
 * unpaused. IE_OnEnable pulls briefly inward, pushes further outward, then fades to alpha 0.15.
 * IE_OnDisable fades back to full alpha, plays the mirror movement and ends on the recorded
 * position.
 */
using UnityEngine;
using System.Collections;

public class Pillar_PrimMove : MonoBehaviour
{
    private SpriteRenderer  sr_Renderer;
    private Color           c_Color;
    private Vector2         v2_OriginalPos;
    private Vector2         v2_MoveDir;
    #region UPDATE
    private void Awake ()
    {
        sr_Renderer    = GetComponent<SpriteRenderer>();
        // Only the RGB channels matter here, because Start overwrites alpha with 1.
        c_Color        = sr_Renderer.color;
    }
    private void Start ()
    {
        c_Color.a       = 1f;
        sr_Renderer.color = c_Color;
        v2_OriginalPos  = transform.position;
        // ClampMagnitude caps the length at 1, so a piece closer than one unit to its parent gets
        // a shorter vector and travels proportionally less.
        v2_MoveDir      = Vector2.ClampMagnitude(transform.position - transform.parent.position, 1);
    }
    #endregion
    #region COROUTINE
    public IEnumerator IE_OnEnable()
    {
        float f_timer = 0.3f;
        // The first phase lasts 0.05 s of unpaused time: at 5 units per second along a unit
        // direction, the piece moves about 0.25 units toward the parent.
        while(f_timer > 0.25f)
        {
            if(PlayManager.b_isPause == false)
            {
                transform.position = (Vector2)transform.position - v2_MoveDir * Time.fixedDeltaTime * 5f;
                f_timer -= Time.fixedDeltaTime;
            }
            yield return Coroutine.FixedUpdate;
        }
        // The remaining 0.25 s at 10 units per second pushes about 2.5 units outward, a net 2.25
        // units away from the start.
        while(f_timer > 0f)
        {
            if(PlayManager.b_isPause == false)
            {
                transform.position = (Vector2)transform.position + v2_MoveDir * Time.fixedDeltaTime * 10f;
                f_timer -= Time.fixedDeltaTime;
            }
            yield return Coroutine.FixedUpdate;
        }
        // Alpha falls by one per second of frame time, so going from 1 to 0.15 takes about 0.85 s.
        while(c_Color.a > 0.15f)
        {
            c_Color.a -= Time.deltaTime;
            sr_Renderer.color = c_Color;
            yield return Coroutine.WaitPause;
        }
        // Clamps the undershoot of the last step.
        c_Color.a = 0.15f;
        sr_Renderer.color = c_Color;
    }
    public IEnumerator IE_OnDisable()
    {
        while(c_Color.a < 1f)
        {
            c_Color.a += Time.deltaTime;
            sr_Renderer.color = c_Color;
            yield return Coroutine.WaitPause;
        }
        c_Color.a = 1f;
        sr_Renderer.color = c_Color;
        float f_timer = 0.3f;
        // Mirrors IE_OnEnable: 0.25 s inward at 10 units per second, then 0.05 s outward at 5,
        // which cancels the earlier net 2.25 units.
        while(f_timer > 0.05f)
        {
            if(PlayManager.b_isPause == false)
            {
                transform.position = (Vector2)transform.position - v2_MoveDir * Time.fixedDeltaTime * 10f;
                f_timer -= Time.fixedDeltaTime;
            }
            yield return Coroutine.FixedUpdate;
        }
        while(f_timer > 0f)
        {
            if(PlayManager.b_isPause == false)
            {
                transform.position = (Vector2)transform.position + v2_MoveDir * Time.fixedDeltaTime * 5f;
                f_timer -= Time.fixedDeltaTime;
            }
            yield return Coroutine.FixedUpdate;
        }

        // Each phase ends on a whole step and can overshoot, so the position is snapped back to
        // stop drift across repeated cycles.
        transform.position = v2_OriginalPos;
    }
    #endregion
}
