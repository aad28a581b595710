using UnityEngine;

public class Snake_ColliderDetector : MonoBehaviour {
	private Snake_Body_Head cs_Head = null;	// 몸체 머리

	// Use this for initialization
	void Awake () {
		cs_Head = GetComponentInParent<Snake_Body_Head>();	// 몸체 머리 GameObject 호출
	}
	
	void OnTriggerEnter2D(Collider2D c2d_Col) {
		// 무적 상태가 아닐 때만 플레이어의 체력이 감소
		if(cs_Head.f_invincibleTime == 0 && cs_Head.b_isInvincible == false) {
			if(c2d_Col.gameObject.CompareTag(Lib.Tag.s_enemy) || c2d_Col.gameObject.CompareTag(Lib.Tag.s_enemyPawn) || c2d_Col.gameObject.CompareTag(Lib.Tag.s_bullet)) {
				// Health is 1, or 1.1 with the shield, so one hit kills without the shield and
				// leaves 0.1 with it.
				cs_Head.f_health--;
				if(cs_Head.f_health <= 0) {
					cs_Head.V_Destroy();
				}
			}
		}
	}
}
