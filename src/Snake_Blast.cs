/*
 * Pooled explosion effect. IE_Blast turns on a circle trigger of the given radius and sets up
 * three child particle systems from the player color and that radius. About three seconds later it
 * switches the collider off and deactivates the object. OnDisable then stops the coroutine and
 * moves the object back to the origin for reuse.
 */
using UnityEngine;
using System.Collections;

public class Snake_Blast : MonoBehaviour {
	private CircleCollider2D cc2d_Collider = null;
	private ParticleSystem ps_FlashParticle = null;
	private ParticleSystem ps_CloudParticle = null;
	private ParticleSystem ps_SparkParticle = null;

	private Color c_Color;
	private float f_timer;

	void Awake () {
		cc2d_Collider = GetComponent<CircleCollider2D>();
		ps_FlashParticle = transform.FindChild("flash_Particle").GetComponent<ParticleSystem>();
		ps_CloudParticle = transform.FindChild("cloud_Particle").GetComponent<ParticleSystem>();
		ps_SparkParticle = transform.FindChild("spark_Particle").GetComponent<ParticleSystem>();
	}

	public IEnumerator IE_Blast (float f_blastRadius) {
		// 효과음 재생
		AudioManager.Instance.V_PlayClip(Lib.Aud.i_blast, Random.Range(Lib.Aud.f_blastMin, Lib.Aud.f_blastMax), Lib.Aud.f_blastDelay);

		// 공격 범위 설정
		c_Color = PlayManager.Instance.c_PlayerColor;
		cc2d_Collider.radius = f_blastRadius;
		cc2d_Collider.enabled = true;

		// 파티클 설정
		ps_FlashParticle.startColor = c_Color;
		ps_FlashParticle.startSize = f_blastRadius * 5;
		ps_CloudParticle.startSpeed = f_blastRadius * 1.5f;
		ps_SparkParticle.startColor = c_Color;
		// A larger radius means faster sparks: radius 1 gives speed 0.6 and radius 2 gives 1.8.
		ps_SparkParticle.startSpeed = f_blastRadius * 1.2f - 0.6f;
		
		// 폭발 파티클 효과 호출
		ps_FlashParticle.Emit(1); 
		// Spark count grows with the radius: radius 1 emits 6 sparks and radius 2 emits 15.
		ps_SparkParticle.Emit(Mathf.RoundToInt(f_blastRadius * 9 - 3));

		// 연기 효과 지속 시간
		f_timer = 1.5f;	
		while (f_timer > 0) {
			// Each frame has a 5% chance of one cloud puff, so how many puffs appear depends on
			// how many frames pass in 1.5 seconds.
			if(Random.value < 0.05f) ps_CloudParticle.Emit(1);
			f_timer -= Time.deltaTime;
			yield return 0;
		}	// 지속 시간 종료
		
		yield return Coroutine.OneSecond;	// 1.0s
		cc2d_Collider.enabled = false;	// 공격 범위 비활성화
		// The radius is put back to 1 before the object goes back to the pool.
		cc2d_Collider.radius = 1f;

		yield return Coroutine.HalfSecond;	// 0.5s
		gameObject.SetActive(false);
	}

	void OnDisable () {
		StopAllCoroutines();	// 코루틴 종료
		transform.position = Vector2.zero;	// 원점으로 이동
	}
}
