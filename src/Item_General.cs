/*
 * Base behaviour for a pickup. Awake adds the item to the item manager's active list and moves it
 * under the item container. Start runs three coroutines side by side: a pulse on the item sprite's
 * scale, a repeating expanding ring on the background sprite, and the lifetime sequence. The
 * lifetime fades in, counts down f_enabledTime, clears b_isVisible to end the ring loop, fades out
 * and calls V_Destroy. Setting f_enabledTime to 0 from outside, as Obj_Cleaner does, cuts the
 * countdown short.
 */
using UnityEngine;
using System.Collections;


public class Item_General : MonoBehaviour
{
    [HideInInspector] public bool       b_isPulled      =   false;
    [HideInInspector] public Rigidbody2D r2d_Rigidbody  =   null;

    private SpriteRenderer  sr_Item;
    private SpriteRenderer  sr_Background;
    /// <summary>
    /// Set per instance from the tuning value. IE_Appear counts it down, and other components may
    /// zero it.
    /// </summary>
    [HideInInspector] public float          f_enabledTime   =   Lib.Bal.f_itemEnableTime;  // 아이템 지속시간
    /// <summary>
    /// Subclasses clear this on first pickup, so later trigger callbacks do nothing.
    /// </summary>
    protected bool                           b_isActive      =   true;
    private bool                             b_isVisible     =   true;

    private void Awake()
    {
        this.r2d_Rigidbody      =   this.GetComponent<Rigidbody2D>();
        this.sr_Item            =   transform.FindChild("item2D_Sprite").GetComponent<SpriteRenderer>();
        this.sr_Background      =   transform.FindChild("item2DBackground_Sprite").GetComponent<SpriteRenderer>();

        // Add Active ItemList
        PlayManager.Instance.cs_ItemManager.cs_ActiveItemList.Add(this);

        transform.parent        =   PlayManager.Instance.cs_ItemManager.go_ItemContainer.transform;
    }

    private void Start()
    {
        StartCoroutine(IE_ItemRendererEffect());
        StartCoroutine(IE_BackgroundRendererEffect());
        StartCoroutine(IE_Appear());
    }

    private IEnumerator IE_Appear()
    {
        Color   c_ItemColor =   sr_Item.color;
        // This local copy drives the fade; the fade starts from alpha 0.
        c_ItemColor.a       =   0f;

        while (c_ItemColor.a < 1f)
        {
            c_ItemColor.a       +=  Time.deltaTime * Lib.Bal.f_itemFadeSpeed;
            sr_Item.color       =   c_ItemColor;

            yield return Coroutine.WaitPause;
        }

        // The countdown starts only after the fade-in ends, so the total lifetime is fade-in plus
        // f_enabledTime plus fade-out.
        while (this.f_enabledTime > 0)
        {
            this.f_enabledTime  -=  Time.deltaTime;

            yield return Coroutine.WaitPause;
        }

        // 지속시간이 끝났다면 SpriteRenderer를 비활성화
        // 사라지는 모션 Background Renderer

        this.b_isVisible    =   false;

        // b_isVisible was cleared just above, so the background loop ends after its current ring.
        while (c_ItemColor.a > 0f)
        {
            c_ItemColor.a       -=  Time.deltaTime * Lib.Bal.f_itemFadeSpeed;
            sr_Item.color       =   c_ItemColor;

            yield return Coroutine.WaitPause;
        }

        V_Destroy();
    }

    private IEnumerator IE_ItemRendererEffect()
    {
        // The sprite grows at 0.5 per second to 0.75, then shrinks at 0.1 per second to 0.7, and
        // repeats. From 0.7 that is about 0.1 s up and 0.5 s down.
        Vector2     v2_Scale    =   sr_Item.transform.localScale;

        while (true)
        {
            while (v2_Scale.x < 0.75f)
            {
                v2_Scale.x      +=  0.5f * Time.fixedDeltaTime;
                v2_Scale.y      +=  0.5f * Time.fixedDeltaTime;

                sr_Item.transform.localScale    =   v2_Scale;

                yield return Coroutine.FixedUpdate;
            }

            while (v2_Scale.x > 0.7f)
            {
                v2_Scale.x      -=  0.1f * Time.fixedDeltaTime;
                v2_Scale.y      -=  0.1f * Time.fixedDeltaTime;

                sr_Item.transform.localScale    =   v2_Scale;

                yield return Coroutine.FixedUpdate;
            }

            yield return 0;
        }

    }

    private IEnumerator IE_BackgroundRendererEffect()
    {
        Color   c_Color =   sr_Background.color;
        c_Color.a       =   0f;
        sr_Background.color     =   c_Color;

        Vector2     v2_Scale    =   Vector2.zero;
        sr_Background.transform.localScale  =   v2_Scale;

        // Each ring grows from 0 to 2 at 1 per second (2 s). Alpha rises at 1.5 per second while
        // the scale is under 0.75, reaching 1 at about 0.67 s. It holds until the scale reaches 1,
        // then falls at 1 per second to about 0 by the end of the ring.
        while (b_isVisible == true)
        {
            while (v2_Scale.x < 2f)
            {
                v2_Scale.x  +=  1 * Time.fixedDeltaTime;
                v2_Scale.y  +=  1 * Time.fixedDeltaTime;

                sr_Background.transform.localScale  =   v2_Scale;

                if (v2_Scale.x < 0.75f && c_Color.a < 1f)
                {
                    c_Color.a   +=  1.5f * Time.fixedDeltaTime;
                    sr_Background.color         =   c_Color;
                }
                else if (v2_Scale.x >= 1 && c_Color.a > 0f)
                {
                    c_Color.a   -=  1f * Time.fixedDeltaTime;
                    sr_Background.color         =   c_Color;
                }

                yield return Coroutine.FixedUpdate;
            }

            // The scale resets for the next ring; b_isVisible is checked only between rings.
            v2_Scale    =   Vector2.zero;
            sr_Background.transform.localScale  =   v2_Scale;

            yield return Coroutine.FixedUpdate;
        }
    }

    /// <summary>
    /// Called by subclasses on pickup and by IE_Appear at the end of the lifetime. It takes the
    /// item out of the manager's list before destroying the object.
    /// </summary>
    public void V_Destroy()
    {
        PlayManager.Instance.cs_ItemManager.cs_ActiveItemList.Remove(this);

        Destroy(gameObject);
    }
}
