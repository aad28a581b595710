/*
 * Expanding circular field that follows the player. IE_ActivateEMP grows the sprite and collider,
 * holds for Lib.Bal.f_empOnTime, then shrinks both back to zero, pausing its steps while
 * PlayManager.b_isPause is set. FixedUpdate pins the body to the player and destroys the object
 * once no player exists.
 */
using UnityEngine;
using System.Collections;

public class Snake_EMP : MonoBehaviour
{
    // Private
    private Rigidbody2D r2d_Rigidbody;
    private CircleCollider2D cc2d_Collider;
    private SpriteRenderer sr_Renderer;
    private Vector2 v2_Scale = Vector2.zero;

    private float f_radius = Lib.Bal.f_empRadius;
    private float f_onTime = Lib.Bal.f_empOnTime;

    private void Awake()
    {
        cc2d_Collider = GetComponent<CircleCollider2D>();
        r2d_Rigidbody = GetComponent<Rigidbody2D>();
        sr_Renderer = GetComponentInChildren<SpriteRenderer>();
    }

    private void Start()
    {
        // Parented under the pool container. The sprite starts at zero scale until the field is
        // activated.
        transform.parent = PlayManager.Instance.cs_PoolManager.go_poolContainer.transform;
        sr_Renderer.transform.localScale = v2_Scale;
    }

    public IEnumerator IE_ActivateEMP()
    {
        while (v2_Scale.x < f_radius)
        {
            if (!PlayManager.b_isPause)
            {
                // Grows five scale units per second. With a fixed step of 0.02 s each step adds
                // 0.1, so a radius of 1 takes ten steps. Paused steps still yield, so the loop
                // just waits.
                v2_Scale.x += Time.fixedDeltaTime * 5.0f;
                v2_Scale.y += Time.fixedDeltaTime * 5.0f;

                sr_Renderer.transform.localScale = v2_Scale;
                // The collider radius is kept at 2.5 times the sprite scale.
                cc2d_Collider.radius = v2_Scale.x * 2.5f;
            }

            yield return Coroutine.FixedUpdate;
        }

        v2_Scale.x = f_radius;
        v2_Scale.y = f_radius;
        sr_Renderer.transform.localScale = v2_Scale;

        yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(f_onTime));

        while (v2_Scale.x > 0)
        {
            if (!PlayManager.b_isPause)
            {
                v2_Scale.x -= Time.fixedDeltaTime * 5.0f;
                v2_Scale.y -= Time.fixedDeltaTime * 5.0f;

                sr_Renderer.transform.localScale = v2_Scale;
                cc2d_Collider.radius = v2_Scale.x * 2.5f;
            }

            yield return Coroutine.FixedUpdate;
        }

        v2_Scale = Vector2.zero;
        sr_Renderer.transform.localScale = v2_Scale;
    }

    private void FixedUpdate()
    {
        if (PlayManager.Instance.cs_Player)
            r2d_Rigidbody.position = PlayManager.Instance.cs_Player.transform.position;
        else
            Destroy(gameObject);
    }

}
