/*
 * Shield visual on the player head that shows while the head's f_health is above 1. IE_ShieldOn
 * fades it in and then pulses its scale between 0.25 and 0.35. Once health drops to 1 or below, it
 * hands off to IE_ShieldOff, which fades the shield out while expanding it, resets it, waits for
 * health above 1 and then starts IE_ShieldOn again. Each coroutine starts the other only at its
 * end, so only one runs at a time.
 */
using UnityEngine;
using System.Collections;

public class Snake_Shield : MonoBehaviour
{
    // Private
    private Snake_Body_Head cs_Head;
    private SpriteRenderer sr_Sprite;
    private Color c_Color;
    private Vector2 v2_Scale;

    private void Awake()
    {
        // Requires PlayManager.Instance.cs_Player to be set before this component wakes.
        cs_Head = PlayManager.Instance.cs_Player;
        sr_Sprite = GetComponent<SpriteRenderer>();
    }

    // Use this for initialization
    private void Start()
    {
        c_Color = sr_Sprite.color;
        c_Color.a = 0;
        sr_Sprite.color = c_Color;
        v2_Scale = Vector2.zero;

        transform.localScale = v2_Scale;
        StartCoroutine(IE_ShieldOn());
    }

    private IEnumerator IE_ShieldOn()
    {
        while (cs_Head.f_health > 1)
        {
            // Alpha rises 3 per second while scale rises 1 per second, so the fade-in takes about
            // a third of a second and ends near 0.33 scale. Every inner loop also checks health,
            // so the shield can drop in the middle of a phase.
            while (c_Color.a < 1 && cs_Head.f_health > 1)
            {
                c_Color.a += 3f * Time.fixedDeltaTime;
                sr_Sprite.color = c_Color;

                v2_Scale.x += 1f * Time.fixedDeltaTime;
                v2_Scale.y += 1f * Time.fixedDeltaTime;

                transform.localScale = v2_Scale;
                // The position is reset at each step to keep the shield centred on its parent.
                transform.localPosition = Vector2.zero;

                yield return Coroutine.FixedUpdate;
            }

            c_Color.a = 1;
            sr_Sprite.color = c_Color;

            while (v2_Scale.x < 0.35f && cs_Head.f_health > 1)
            {
                v2_Scale.x += 0.5f * Time.fixedDeltaTime;
                v2_Scale.y += 0.5f * Time.fixedDeltaTime;

                transform.localScale = v2_Scale;
                transform.localPosition = Vector2.zero;

                yield return Coroutine.FixedUpdate;
            }

            while (v2_Scale.x > 0.25f && cs_Head.f_health > 1)
            {
                v2_Scale.x -= 0.25f * Time.fixedDeltaTime;
                v2_Scale.y -= 0.25f * Time.fixedDeltaTime;

                transform.localScale = v2_Scale;
                transform.localPosition = Vector2.zero;

                yield return Coroutine.FixedUpdate;
            }

            yield return 0;
        }

        StartCoroutine(IE_ShieldOff());
    }

    private IEnumerator IE_ShieldOff()
    {
        while (c_Color.a > 0)
        {
            c_Color.a -= 4f * Time.fixedDeltaTime;
            sr_Sprite.color = c_Color;

            // Scale keeps growing while alpha falls 4 per second, which gives an outward burst
            // over about a quarter of a second.
            v2_Scale.x += 1.5f * Time.fixedDeltaTime;
            v2_Scale.y += 1.5f * Time.fixedDeltaTime;

            transform.localScale = v2_Scale;
            transform.localPosition = Vector2.zero;

            yield return Coroutine.FixedUpdate;
        }

        c_Color.a = 0;
        sr_Sprite.color = c_Color;
        v2_Scale = Vector2.zero;
        transform.localScale = v2_Scale;

        yield return new WaitUntil(delegate { return cs_Head.f_health > 1; });

        StartCoroutine(IE_ShieldOn());
    }
}
