/*
 * Fades a sprite in and out while scaling it. It starts fully transparent. IE_OnEnable sets the
 * sprite one unit larger on each axis, then fades it in while shrinking it back. IE_OnDisable
 * fades it out while growing it from its current scale. Paused steps make no progress.
 */
using UnityEngine;
using System.Collections;

public class Event_PrimBasic : MonoBehaviour {

    private SpriteRenderer  sr_Renderer;
    private Color           c_Color;
    private Vector2         v2_enableScale;
    private Vector2         v2_disableScale;
    private Vector2         v2_Scale;

	void Awake()
    {
        this.sr_Renderer    =   GetComponent<SpriteRenderer>();
        // Only the alpha of this cached color is changed later; the RGB stays as the sprite had
        // it.
        this.c_Color        =   sr_Renderer.color;
	}

    void Start()
    {
        // init alpha value
        c_Color.a               =   0f;
        sr_Renderer.color       =   c_Color;
        // Captured in Start, so the enable scale is whatever scale the object has before either
        // coroutine runs.
        v2_enableScale          =   transform.localScale;
        v2_disableScale         =   transform.localScale;
        v2_disableScale.x       +=  1f;
        v2_disableScale.y       +=  1f;
    }

    public IEnumerator IE_OnEnable()
    {
        transform.localScale  =   v2_disableScale;
        v2_Scale              =   transform.localScale;

        // Alpha and scale move by the same fixed-step amount. About one second of unpaused steps
        // takes alpha from 0 to 1 and the scale from enable+1 back to enable; for example, (3, 3)
        // goes to (2, 2). The lines after the loop snap both to their exact end values.
        while (c_Color.a < 1f)
        {
            // 포즈가 되어있지 않다면
            if (PlayManager.b_isPause == false)
            {
                c_Color.a               +=  Time.fixedDeltaTime;
                sr_Renderer.color       =   c_Color;
                v2_Scale.x              -=  Time.fixedDeltaTime;
                v2_Scale.y              -=  Time.fixedDeltaTime;

                transform.localScale    =   v2_Scale;
            }

            yield return Coroutine.FixedUpdate;
        }

        c_Color.a               =   1f;
        sr_Renderer.color       =   c_Color;
        transform.localScale    =   v2_enableScale;
    }

    public IEnumerator IE_OnDisable()
    {
        // Starts from the current scale rather than from the enable scale.
        v2_Scale    =   transform.localScale;

        while (c_Color.a > 0f)
        {

            // 포즈가 되어있지 않다면
            if (PlayManager.b_isPause == false)
            {
                c_Color.a               -=  Time.fixedDeltaTime;
                sr_Renderer.color       =   c_Color;
                v2_Scale.x              +=  Time.fixedDeltaTime;
                v2_Scale.y              +=  Time.fixedDeltaTime;

                transform.localScale    =   v2_Scale;
            }

            yield return Coroutine.FixedUpdate;
        }

        c_Color.a               =   0f;
        sr_Renderer.color       =   c_Color;
        transform.localScale    =   v2_disableScale;
    }
}
