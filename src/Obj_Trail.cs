/*
 * Moves a trail renderer along with a target object until the target is destroyed or inactive. It
 * then waits for the trail to fade and deactivates itself. OnDisable stops the coroutine and
 * resets the time and position for the next V_Trail call.
 */
using UnityEngine;
using System.Collections;

public class Obj_Trail : MonoBehaviour
{
    private TrailRenderer   tr_Trail    =   null;

    void Awake()
    {
        tr_Trail                        =   GetComponent<TrailRenderer>();
        // Gives each trail its own material copy, so changes made through this renderer leave the
        // shared material untouched.
        tr_Trail.material               =   new Material(tr_Trail.material);
    }

    void Start()
    {
        this.tr_Trail.sortingLayerName  =   "Env";
        this.tr_Trail.sortingOrder      =   1;
    }

    public void V_Trail(GameObject go_Target, float f_time)
    {
        StartCoroutine(IE_Trail(go_Target, f_time));
    }

    private IEnumerator IE_Trail(GameObject go_Target, float f_time)
    {
        tr_Trail.time           =   f_time;

        // Follows the target once per frame. A destroyed target compares equal to null and ends
        // the loop.
        while (go_Target != null && go_Target.activeInHierarchy == true)
        {
            transform.position  =   go_Target.transform.position;

            yield return 0;
        }

        yield return Coroutine.OneSecond;
        yield return Coroutine.HalfSecond;

        // Trails longer than one second get one more second, so f_time 2 waits 2.5 s in all before
        // deactivating.
        if (f_time > 1)
            yield return Coroutine.OneSecond;

        gameObject.SetActive(false);
    }

    private void OnDisable()
    {
        // Disabling ends IE_Trail even mid-follow. The time goes back to 1 and the position to the
        // origin.
        StopAllCoroutines();

        tr_Trail.time           =   1f;
        transform.position      =   Vector2.zero;
    }
}
