using UnityEngine;
using System.Collections;

public class Snake_BombGuard : MonoBehaviour {
	private Snake_Body cs_Guardee = null;	// 플레이어 관리
	private Snake_Bomb cs_Bomb = null;	// 폭탄 관리

	private float f_moveSpeed;	// 이동 속도

	void Awake () {
		cs_Guardee = PlayManager.Instance.cs_Player;
		cs_Bomb = GetComponent<Snake_Bomb>();
	}

	// 속도 변수 초기화
	void OnEnable () {
		// Each guard gets its own speed of 15 to 20 units per second.
		f_moveSpeed = Random.Range(15.0f, 20.0f);

		StartCoroutine(IE_CircularMove());
		StartCoroutine(IE_Destroy(Lib.Bal.f_bombGuardTime));
	}

	// 미사용상태 몸체 제거
	void Update () {
		if(!cs_Bomb.b_isActive) {
			enabled = false;
		}
	}

	void FixedUpdate () {
		if(!PlayManager.b_isPause) {
			// 몸체 이동
			cs_Bomb.r2d_Rigidbody.MovePosition((Vector2)transform.position + ((Vector2)transform.up * f_moveSpeed * Time.fixedDeltaTime));
		}
	}
		
	// 몸체 회전
	private IEnumerator IE_CircularMove () {
		// 회전 방향 랜덤
		int i_dir = Random.Range(0, 2);
		bool b_isAligned = false;
		
		while(true) {
			// 정렬하지 않음
			while(!b_isAligned) {
				if(!PlayManager.b_isPause) {
					// 시계 방향으로 회전
					if(i_dir == 0) {
						cs_Bomb.r2d_Rigidbody.rotation += 750 * Time.fixedDeltaTime;
					} else {
					// 반시계 방향으로 회전
						cs_Bomb.r2d_Rigidbody.rotation -= 750 * Time.fixedDeltaTime;
					}

					// The raycast uses mask 512, which is layer 9 only. The bomb spins at 750°/s
					// until its forward ray hits that layer, then steers toward the guardee.
					RaycastHit2D rh2d_Hit = Physics2D.Raycast(transform.position, transform.TransformDirection(Vector2.up), 100f, Lib.Layer.i_subPlayerLayer);
					if(rh2d_Hit.collider != null) {
						bool b_isClose = false;
						while(!b_isClose && cs_Guardee != null) {
							if(!PlayManager.b_isPause) {
								Vector2 v2_Point = transform.position - cs_Guardee.transform.position; // 현재 뱀 헤드와 위치함
								// Rotating by +90 from the guardee-to-bomb angle makes the up axis
								// tangent to the circle around the guardee.
								float f_rotation = Mathf.Atan2(v2_Point.y, v2_Point.x) * Mathf.Rad2Deg + 90;
								cs_Bomb.r2d_Rigidbody.rotation = f_rotation;	// 몸체 회전

								// Inside a distance of 3 the bomb stops homing and keeps its
								// heading, then picks a new spin direction after 0.5s.
								if(Vector2.Distance(transform.position, cs_Guardee.transform.position) < 3) {
									b_isClose = true;	// 원을 그리는 중
								}
							}
							yield return Coroutine.FixedUpdate;
						}
						b_isAligned = true;
					}
				}
				yield return Coroutine.FixedUpdate;
			}

			i_dir = Random.Range(0, 2);
			b_isAligned = false;
			yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(0.5f));
		}
	}

	// 몸체 제거 코루틴
	private IEnumerator IE_Destroy (float f_timer) {
		// The bomb explodes after 8s of play, or sooner if the guardee is destroyed, plus a random
		// 0 to 2s extra delay.
		while(cs_Guardee != null && f_timer > 0) {
			f_timer -= Time.deltaTime;
			yield return Coroutine.WaitPause;
		}
		
		yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(0f, 2f));
		cs_Bomb.StartCoroutine(cs_Bomb.IE_Destroy());	// 몸체 파괴 코루틴 실행
		enabled = false;
	}
		
	// 비활성화 초기화
	void OnDisable () {
		StopAllCoroutines();	// 코루틴 종료
	}
}
