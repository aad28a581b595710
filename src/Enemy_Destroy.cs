/*
 * Explosion effect for a dead enemy. V_Destroy plays the sound, emits one particle at the given
 * size and deactivates the object after half a second. OnDisable then resets the size and position
 * for the next use.
 */
using System.Collections;
using UnityEngine;

public class Enemy_Destroy : MonoBehaviour
{
    ParticleSystem ps_Particle;

    void Awake()
    {
        ps_Particle = GetComponent<ParticleSystem>();
    }

    public void V_Destroy(float f_scale)
    {
        StartCoroutine(IE_Destroy(f_scale));
    }

    IEnumerator IE_Destroy(float f_scale)
    {
        //Play Explode Sound
        AudioManager.Instance.V_PlayClip(Lib.Aud.i_enemyDestroy, Lib.Aud.f_enemyDestroy);

        ps_Particle.startSize = f_scale;
        ps_Particle.Emit(1);

        yield return Coroutine.HalfSecond;

        gameObject.SetActive(false);
        yield break;
    }

    void OnDisable()
    {
        StopAllCoroutines();

        ps_Particle.startSize = 1f;
        // Resetting here means any later V_Destroy starts from size 1 at the origin, whatever the
        // previous call set.
        transform.position = Vector2.zero;
    }
}
