/*
 * Clears items from an area. It grows a circle collider's radius from its starting value to
 * f_maxRadius at 0.5 per second, holds it there for f_onTime, shrinks it at 5 per second down to
 * 0.1, then destroys itself. Paused steps are skipped. Any item it touches has f_enabledTime set
 * to 0, so the item leaves through its own fade-out. For example, growing from 0 to a radius of 3
 * takes 6 s.
 */
using UnityEngine;
using System.Collections;

public class Obj_Cleaner : MonoBehaviour
{
    public float        f_maxRadius     =   0f;                // 충돌체 반지름의 최대 값
    public float        f_onTime        =   0f;                // 충돌체 On 시간


    private CircleCollider2D cc2d_Collider  =   null;

    private void Awake()
    {
        this.cc2d_Collider  =   GetComponent<CircleCollider2D>();
    }

    private IEnumerator Start()
    {
        transform.localScale  =   Vector2.one;

        while (this.cc2d_Collider.radius < this.f_maxRadius)
        {
            // 포즈가 되어있지 않다면
            if (PlayManager.b_isPause == false)
            {
                this.cc2d_Collider.radius   +=  Time.fixedDeltaTime * 0.5f;
            }

            yield return Coroutine.FixedUpdate;
        }

        // 일부로 최대값으로 올림
        this.cc2d_Collider.radius   =   this.f_maxRadius;

        yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(this.f_onTime));


        while (this.cc2d_Collider.radius > 0.1f)
        {
            // 포즈가 되어있지 않다면
            if (PlayManager.b_isPause == false)
            {
                this.cc2d_Collider.radius   -=  Time.fixedDeltaTime * 5;
            }

            yield return Coroutine.FixedUpdate;
        }


        Destroy(this.gameObject);
    }

    // 아이템만 지우기
    private void OnTriggerEnter2D(Collider2D c2d_Col)
    {
        // Assumes every collider tagged as an item has Item_General on the same object.
        if (c2d_Col.transform.CompareTag(Lib.Tag.s_item) == true)
            c2d_Col.GetComponent<Item_General>().f_enabledTime  =   0f;

    }

}
