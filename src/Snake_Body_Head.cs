/*
 * Player snake head. It moves by direction and speed, records its own trail for the first joint to
 * follow, and owns cs_BodyList, which joints add themselves to and remove themselves from.
 * IE_JointSpur and IE_JointGenerator share i_waitJointCnt: the spur adds pending joints over time,
 * and the generator spends them by taking a bomb from the pool behind the chain tail and attaching
 * a joint to it. The head also keeps health, invincibility time and the color cycling shown while
 * invincible.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Snake_Body_Head : Snake_Body {
	[HideInInspector]
	public SpriteRenderer sr_Renderer;	// 렌더러
	private Rigidbody2D r2d_Rigidbody;	// 강체
	[HideInInspector]
	public Color c_OriginalColor;	// 원본 색
	private bool b_colorShift;
	private float f_colorTimer;
	private int i_colorIndex;	// 컬러 인덱스

	public ObscuredFloat f_health = 1f;	// 체력
	public List<Snake_Body> cs_BodyList = new List<Snake_Body>();	// 몸체 List
	[HideInInspector]
	public ObscuredInt i_waitJointCnt = 0;	// 대기 중인 몸체 수
	[HideInInspector]
	public ObscuredFloat f_blastRadius = 1f;	// 폭발 범위
	[HideInInspector]
	public ObscuredFloat f_jointRegenerateTime = Lib.Bal.f_jointRegenerateTime;	// 파괴된 몸체 재생성 대기 시간
	[HideInInspector]
	public ObscuredBool b_isInvincible;	// RedWhale 폭탄 공격 방어
	[HideInInspector]
	public ObscuredFloat f_invincibleTime = 0;	// 무적 상태 시간

	private Color[] c_ColorArray = new Color[] {
		new Color32(0, 239, 221, 255),
		new Color32(234, 94, 117, 255),
		new Color32(255, 209, 141, 255),
		new Color32(211, 244, 127, 255),
		new Color32(126, 48, 141, 255),
		new Color32(255, 51, 0, 255),
		new Color32(58, 249, 89, 255),
		new Color32(131, 225, 255, 255),
		new Color32(255, 153, 204, 255),
		new Color32(255, 0, 102, 255)
	};

	void Awake () {
		r2d_Rigidbody = GetComponent<Rigidbody2D>();
		r2d_Rigidbody.freezeRotation = true;
		sr_Renderer = GetComponent<SpriteRenderer>();
	}

	// Use this for initialization
	void Start () {
		i_tailDistance = Lib.Bal.i_headTailDistance;	// 뱀의 꼬리 길이

		V_StartPosRecording();
		StartCoroutine(IE_JointSpur());
		StartCoroutine(IE_JointGenerator());
	}

	/// <summary>
	/// Only values above 1.1 are clamped to 1, so the shield value of 1.1 set by
	/// Skill_Passive_Shield is kept.
	/// </summary>
	void Update () {
		// 뱀의 체력은 1이하
		if(f_health > 1.1f) f_health = 1;
	}
		
	void FixedUpdate () {
		if(!PlayManager.b_isPause) {
			// The trail only shifts while play is unpaused, so pausing freezes the points the
			// joints follow.
			V_SetTailPos();
		}
	}

	// 몸체 재생기
	private IEnumerator IE_JointGenerator () {
		WaitUntil JointWait = new WaitUntil(() => i_waitJointCnt > 0);
		
		while(true) {
			// 몸체가 파괴됨
			yield return JointWait;
			Snake_Bomb cs_Bomb;

			// The bomb spawns at the tail point of the last joint, or at the head's own tail when
			// the chain is empty. Snake_Body_Joint.OnEnable then picks that same block as its
			// front.
			if(cs_BodyList.Count > 0) {
				// 체인의 마지막 몸체 뒤에 생성
				cs_Bomb = PlayManager.Instance.cs_PoolManager.CS_PooledBomb(cs_BodyList[cs_BodyList.Count - 1].v2_TailPos, f_blastRadius);
			} else {
				// 머리 뒤에 생성
				cs_Bomb = PlayManager.Instance.cs_PoolManager.CS_PooledBomb(v2_TailPos, f_blastRadius);
			}

			Snake_Body_Joint cs_Joint = cs_Bomb.GetComponent<Snake_Body_Joint>();
			// A pooled bomb may already carry a joint from earlier use. Re-enabling it runs
			// OnEnable again, which re-records its trail and re-adds it to cs_BodyList.
			if(cs_Joint == null) {
				cs_Joint = cs_Bomb.gameObject.AddComponent<Snake_Body_Joint>();
			} else {
				cs_Joint.enabled = true;
			}

			i_waitJointCnt--;
			yield return Coroutine.WaitPause;
		}
	}

	// 몸체 재생 촉진
	private IEnumerator IE_JointSpur () {
		// 초반 몸체 보충까지 대기 시간
		yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(0.5f));
		// The loop below adds one more straight away, so 5 joints are pending after the first half
		// second.
		i_waitJointCnt += 4;	// 초반 지급 몸체

		while(true) {
			i_waitJointCnt++;
			yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(f_jointRegenerateTime));
		}
	}

	// 뱀의 방향
	public void V_DirectionNSpeed (Vector2 v2_Direction, float f_speed) {
		if(!PlayManager.b_isPause) {
			// Atan2 measures the heading from +x, and subtracting 90 makes the sprite's up axis
			// face the move direction. For example, direction (0,1) gives 90 − 90 = 0.
			r2d_Rigidbody.rotation = (Mathf.Atan2(v2_Direction.y, v2_Direction.x) * Mathf.Rad2Deg) - 90;
			r2d_Rigidbody.MovePosition((Vector2)transform.position + (v2_Direction * f_speed * Time.fixedDeltaTime));
		}
	}

	// 파괴 이펙트 생성 및 게임 종료 함수
	public void V_Destroy () {
		PlayManager.Instance.StartCoroutine(PlayManager.Instance.IE_FinishPlay());	// 게임 종료
		AudioManager.Instance.V_PlayClip(Lib.Aud.i_playerDestroy, Lib.Aud.f_playerDestroy);

		Instantiate(Resources.Load<GameObject>(Lib.Dir.s_playerDestroy), transform.position, Quaternion.identity);
		Destroy (gameObject);
	}

	// 무적 시스템
	public IEnumerator IE_Invincible(float f_effectTime) {
		float f_innerEffectTime = f_effectTime;	// 연산을 위한 변수
		
		// 무적 상태일 때
		if(f_invincibleTime == 0) {
			f_invincibleTime += f_innerEffectTime;
		} else {
			while(f_innerEffectTime > 0) {
				f_invincibleTime += f_effectTime * 2 * Time.deltaTime;
				f_innerEffectTime -= f_effectTime * 2 * Time.deltaTime;
				yield return Coroutine.WaitPause;
			}
			yield break;
		}
		
		StartCoroutine(IE_InvincibleColor());	// 색 변경

		// 시간동안 무적
		while(f_invincibleTime > 0) {
			// An extension that arrives during either 0.25 s wait makes the outer loop count down
			// again.
			yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(0.25f));
			while(f_invincibleTime > 0) {
				f_invincibleTime -= Time.deltaTime;
				yield return Coroutine.WaitPause;
			}

			// 연속 무적 방지
			yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(0.25f));
		}

		// The countdown can overshoot below zero. Both this method and Snake_ColliderDetector test
		// for exactly 0, so the value is set to 0 here.
		f_invincibleTime = 0;
	}

	// 무적 상태 시 뱀의 색 변경
	private IEnumerator IE_InvincibleColor() {
		// 다른 색으로 스왑
		if(!b_colorShift) {
			// This flag keeps a second call from starting another color loop while one is running.
			b_colorShift = true;
			while(f_invincibleTime > 0) {
				while(f_invincibleTime > 0) {
					// Step to the next color, wrapping from the last entry back to the first.
					if(++i_colorIndex == c_ColorArray.Length) i_colorIndex = 0;

					f_colorTimer = (float) PlayManager.Instance.f_timer;
					while(sr_Renderer.color != c_ColorArray[i_colorIndex] && f_invincibleTime > 0) {
						// The blend factor is time since f_colorTimer times 20, and Lerp clamps it
						// at 1. The target is therefore reached exactly after about 0.05 s, which
						// ends the inner wait.
						sr_Renderer.color = Color.Lerp(sr_Renderer.color, c_ColorArray[i_colorIndex], ((float) PlayManager.Instance.f_timer - f_colorTimer) * 20);
						yield return 0;
					}
					yield return 0;
				}

				f_colorTimer = (float) PlayManager.Instance.f_timer;
				while(sr_Renderer.color != c_OriginalColor) {
					// With a factor of ×4, the return to c_OriginalColor completes after about
					// 0.25 s.
					sr_Renderer.color = Color.Lerp(sr_Renderer.color, c_OriginalColor, ((float) PlayManager.Instance.f_timer - f_colorTimer) * 4);
					yield return Coroutine.WaitPause;
				}
				yield return Coroutine.WaitPause;
			}
		}
		b_colorShift = false;
	}
}
