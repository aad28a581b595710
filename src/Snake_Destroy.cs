using UnityEngine;
using System.Collections;

/*
 * 뱀 파괴 클래스
 */
public class Snake_Destroy : MonoBehaviour {
	private ParticleSystem[] ps_ParticleArray;	// 파티클 시스템 배열
	// 강제로 이동시켜 폭발로 보이게 하기
	private Vector2[] v2_PositionArray = {new Vector2(0, 1), 
										  new Vector2(-0.9f, 0.5f), 
										  new Vector2(-0.9f, -0.5f), 
										  new Vector2(0, -1), 
										  new Vector2(0.9f, -0.5f), 
	                                      new Vector2(0.9f, 0.5f),
	};	// 이동 벡터
	
	void Awake () {
		// 파티클 시스템 초기화
		ps_ParticleArray = new ParticleSystem[transform.childCount];
		for(int i = 0; i < transform.childCount; ++i) {
			ps_ParticleArray[i] = transform.GetChild(i).GetComponent<ParticleSystem>();
		}
	}

	IEnumerator Start () {
		float f_timer = 0;

		while(f_timer < 2.0f) {
			for(int i = 0; i < ps_ParticleArray.Length; ++i) {
				ps_ParticleArray[i].transform.Translate(v2_PositionArray[i] * 10.0f * Time.deltaTime);
				// The particle size grows at 7.5 per second and holds at 2.5 after about 0.33s.
				ps_ParticleArray[i].startSize = Mathf.Clamp(f_timer * 7.5f, 0, 2.5f);
			}
			f_timer += Time.deltaTime;
			yield return 0;
		}	// 파티클 강제 이동 실행
		
		// 파티클 파괴
		for(int i = 0; i < ps_ParticleArray.Length; ++i) {
			ps_ParticleArray[i].Stop();
		}

		// The 1s wait lets the stopped particles fade before the object is destroyed.
		yield return Coroutine.OneSecond;	// 1s
		Destroy(gameObject);
	}
}
