/*
 * Plays a pop-and-shrink animation on logo bomb sprites: the widget hides its black patch sprite
 * and starts the animation on each bomb sprite it finds in its children.
 */
using System.Collections;
using UnityEngine;
using Util;

public class NGUILogo_BombSprite : MonoBehaviour
{
    public void V_Disengage()
    {
        StartCoroutine(IE_Disengage());
    }

    private IEnumerator IE_Disengage()
    {
        Vector2 v2_Scale = transform.localScale;
        // The sprite grows at 5 units per second for 0.05 seconds, about +0.25; for example, from
        // scale 1 it reaches about 1.25 and then shrinks back to 0 in about 0.25 seconds.
        float f_timer = 0.05f;
        
        while(f_timer > 0f)
        {
            v2_Scale.x += 5f * Time.deltaTime;
            v2_Scale.y += 5f * Time.deltaTime;
            transform.localScale = v2_Scale;
            f_timer -= Time.deltaTime;
            yield return 0;
        }
        // The shrink stops as soon as either axis reaches 0, and the final assignment zeroes both
        // axes.
        while(v2_Scale.x > 0f && v2_Scale.y > 0f)
        {
            v2_Scale.x = Mathf.Clamp(v2_Scale.x - (5f * Time.deltaTime), 0f, 10f);
            v2_Scale.y = Mathf.Clamp(v2_Scale.y - (5f * Time.deltaTime), 0f, 10f);
            transform.localScale = v2_Scale;
            yield return 0;
        }
        transform.localScale = Vector2.zero;

    }
}

public class NGUILogo_BombsWidget : MonoBehaviour
{
    public void V_DisengageBombs()
    {
        transform.FindChild("blackPatch_Sprite").GetComponent<UISprite>().alpha = 0f;
        
        foreach (var cs_BombSprite in GetComponentsInChildren<NGUILogo_BombSprite>())
        {
            cs_BombSprite.V_Disengage();
        }
    }
}
