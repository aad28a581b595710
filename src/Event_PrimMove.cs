/*
 * Fades a sprite toward the public b_isVisible flag. Update moves its alpha at 4 per second, so a
 * full fade takes about 0.25 s. IE_OnDisable turns that tracking off for good and fades the sprite
 * out on fixed steps, skipping paused steps. The event subclasses toggle b_isVisible to show
 * progress.
 */
using UnityEngine;
using System.Collections;

public class Event_PrimMove : MonoBehaviour
{
    public bool         b_isVisible       =   false;       // 보이는 속성 ( default = false )
    private bool        b_isActive        =   true;        // 어떠한 이유로인해 강제적인 비활성화 속성 ( default = true )

    private SpriteRenderer sr_Renderer;
    private Color          c_Color;

    void Awake()
    {
        this.sr_Renderer    =   GetComponent<SpriteRenderer>();
        this.c_Color        =   sr_Renderer.color;
    }

    void Start()
    {
        // init alpha value
        c_Color.a           =   0f;
        sr_Renderer.color   =   c_Color;
    }

    void Update()
    {
        if (this.b_isActive == true)
        {
            if (b_isVisible == true)
            {
                if (this.c_Color.a < 1f)
                {
                    c_Color.a           +=  4 * Time.deltaTime;
                    sr_Renderer.color   =   c_Color;
                }
            }
            else
            {
                if (this.c_Color.a > 0f)
                {
                    c_Color.a           -=  4 * Time.deltaTime;
                    sr_Renderer.color   =   c_Color;
                }
            }
        }
    }

    public IEnumerator IE_OnDisable()
    {
        // Clearing this first stops Update from raising the alpha again while b_isVisible is still
        // true.
        this.b_isActive =   false;

        while (c_Color.a > 0)
        {
            // 포즈가 되어있지 않다면
            if (PlayManager.b_isPause == false)
            {
                c_Color.a               -=  Time.fixedDeltaTime;
                sr_Renderer.color       =   c_Color;
            }

            yield return Coroutine.FixedUpdate;
        }

        c_Color.a               =   0f;
        sr_Renderer.color       =   c_Color;
    }
}
