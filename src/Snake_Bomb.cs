using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using System.Collections;

/*
 * 뱀 몸체 (폭탄) 종류
 * 1. 기본 몸체 - 연속 반경 1, 연속 발동 가능함
 * 2. 파워 몸체 - 연속 반경 2
 */
public class Snake_Bomb : MonoBehaviour {
	private CircleCollider2D cc2d_Collider = null;	// 2D 원형 충동처리

	public ObscuredFloat f_blastRadius;	// 발동 가능 반경
	public SpriteRenderer sr_Renderer = null;	// 렌더러
	public Rigidbody2D r2d_Rigidbody = null;	// 강체
	public bool b_isActive;	// 활성화 여부

	void Awake () {
		r2d_Rigidbody = GetComponent<Rigidbody2D>();
		cc2d_Collider = GetComponent<CircleCollider2D>();
		sr_Renderer = GetComponentInChildren<SpriteRenderer>();
	}

	// 광역 공격 폭탄 스킨 변경
	void OnEnable () {
		// A radius above 1 marks a power bomb and picks the power sprite.
		if(f_blastRadius > 1) {
			sr_Renderer.sprite = Util.Other.S_SpritePicker(PlayManager.Instance.cs_PoolManager.s_BombImgArray, "playerPowerBomb");
		} else {
			sr_Renderer.sprite = Util.Other.S_SpritePicker(PlayManager.Instance.cs_PoolManager.s_BombImgArray, "playerNormalBomb");
		}

		StartCoroutine(IE_Appear());
	}

	private IEnumerator IE_Appear() {
		b_isActive = true;
		cc2d_Collider.enabled = true;

		sr_Renderer.color = PlayManager.Instance.c_PlayerColor;
		Color c_Color = sr_Renderer.color;
		c_Color.a = 0;
		while(c_Color.a < 1) {
			c_Color.a += Time.deltaTime * 2;
			sr_Renderer.color = c_Color;
			yield return 0;
		}
		// This sets only the local copy; the fade loop has already reached alpha of at least 1.
		c_Color.a = 1;
	}

	// 뱀 색 변경
	void Update () {
		// This runs every frame and overwrites the alpha fade set by IE_Appear, so the fade-in can
		// be replaced immediately.
		sr_Renderer.color = PlayManager.Instance.c_PlayerColor;
	}

	// 몸체 분리 (주어진 시간 내에 데드라인 or 다른 객체가 건드리면 파괴)
	public IEnumerator IE_Detach (float f_minSpeed, float f_maxSpeed) {
		float f_speed = Random.Range(f_minSpeed, f_maxSpeed);	// 이동 속도
		float f_finishTime = Random.Range(1.5f, 2f);	// 분리 후 이동 시간

		// 임의의 방향으로 무작위로 날아감
		transform.rotation =  Quaternion.Euler(0, 0, Random.Range(-180f, 180f));
		while(f_finishTime > 0) {
			if(!PlayManager.b_isPause) {
				r2d_Rigidbody.MovePosition((Vector2)transform.position + ((Vector2)transform.up * f_speed * Time.fixedDeltaTime));
				f_finishTime -= Time.fixedDeltaTime;
			}

			yield return Coroutine.FixedUpdate;
		}

		// 무작위 방향 이동 완료 시 폭발 대기
		StartCoroutine(IE_Destroy());
	}

	/* BlastChain 스킬 전용 오버로딩 */
	public IEnumerator IE_Detach (float f_minSpeed, float f_maxSpeed, float f_blastTimer) {
		float f_speed = Random.Range(f_minSpeed, f_maxSpeed);	// 이동 속도
		float f_finishTime = Random.Range(1.5f, 2f);	// 분리 후 이동 시간

		// 임의의 방향으로 무작위로 날아감
		transform.rotation =  Quaternion.Euler(0, 0, Random.Range(-180f, 180f));
		while(f_finishTime > 0) {
			if(!PlayManager.b_isPause) {
				r2d_Rigidbody.MovePosition((Vector2)transform.position + ((Vector2)transform.up * f_speed * Time.fixedDeltaTime));
				f_finishTime -= Time.fixedDeltaTime;
			}

			yield return Coroutine.FixedUpdate;
		}

		// 폭발 대기 시간 동안 감속하며 이동
		while(f_blastTimer > 0) {
			if(!PlayManager.b_isPause) {
				r2d_Rigidbody.MovePosition((Vector2)transform.position + ((Vector2)transform.up * f_speed * Time.fixedDeltaTime));
				// The bomb slows by 1% each physics step while its blast timer runs.
				f_speed *= 0.99f;
				f_blastTimer -= Time.fixedDeltaTime;
			}

			yield return Coroutine.FixedUpdate;
		}
			
		// 무작위 방향 이동 완료 시 폭발 대기
		StartCoroutine(IE_Destroy());
	}
	
	/* 적이나 총알과 충돌하면 터짐 */
	void OnTriggerEnter2D(Collider2D c2d_Col) {
		if(c2d_Col.gameObject.CompareTag(Lib.Tag.s_enemy) || c2d_Col.gameObject.CompareTag(Lib.Tag.s_enemyPawn) || c2d_Col.gameObject.CompareTag(Lib.Tag.s_bullet)) {
			StartCoroutine(IE_Destroy());
		}
	}

	/* 몸체 파괴 IEnumerator
	 * 외부 객체가 몸체와 충돌 시 실행
	 * 폭발 영향 범위는 스킬 등급 밑 몸체 등급 별로 달라짐
	 */
	public IEnumerator IE_Destroy () {
		// The b_isActive guard makes this run once even when it is called more than once, for
		// example by a collision and a timer together.
		if(b_isActive) {
			b_isActive = false;
			// Turning off the collider first stops further triggers from starting the destruction
			// again during the shrink.
			cc2d_Collider.enabled = false;

			// 폭발 객체의 능력 값에 따른 파괴 연출
			Util.CreateObject.CS_Blast(transform.position, f_blastRadius);

			// 폭발 연출
			Vector2 v2_Scale = sr_Renderer.transform.localScale;
			// Shrinking at 5 units per second from scale 1 takes about 0.18s before the bomb is
			// pooled.
			while(v2_Scale.x > 0.1f) {
				v2_Scale.x -= 5 * Time.fixedDeltaTime;
				v2_Scale.y -= 5 * Time.fixedDeltaTime;
				sr_Renderer.transform.localScale = v2_Scale;
				yield return Coroutine.FixedUpdate;
			}

			gameObject.SetActive(false);
		}
	}

	// Bomb Object 초기화 (Pool)
	void OnDisable () {
		// The reset restores the pooled defaults, including the sprite scale that IE_Destroy
		// shrank.
		StopAllCoroutines();	// 코루틴 종료
		
		// 모든 업데이트 값 초기화
		transform.position = Vector2.zero;
		transform.eulerAngles = Vector3.zero;
		sr_Renderer.sortingOrder = 0;
		sr_Renderer.transform.localScale = Vector2.one;
		sr_Renderer.transform.eulerAngles = Vector3.zero;
	}
}
