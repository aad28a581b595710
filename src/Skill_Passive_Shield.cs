/*
 * Passive shield skill. While the shield is up, the player head's health is raised to 1.1, so one
 * hit leaves it alive. That hit restarts the cooldown, which Update advances, and the shield comes
 * back once the cooldown is full.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Skill_Passive_Shield : Skill {
	IEnumerator Start () {
		// Button 설정
		f_reloadTimer = f_value;
		V_SetButton();

		Snake_Body_Head cs_Head = PlayManager.Instance.cs_Player;

		// Shield 생성
		GameObject go_Shield = (GameObject)Instantiate(Resources.Load(Lib.Dir.s_playerShield));
		go_Shield.transform.parent = cs_Head.transform;

		// 조건문
		WaitUntil WaitHealth = new WaitUntil(() => cs_Head.f_health <= 1);
		// Exact equality can be reached because Update snaps the timer to f_value once it reaches
		// or passes it.
		WaitUntil WaitReload = new WaitUntil(() => f_reloadTimer == f_value);

		// 생명방패
		while(true) {
			AudioManager.Instance.V_PlayClip(Lib.Aud.i_shield, Lib.Aud.f_shield);
			cs_Head.f_health = 1.1f;

			yield return WaitHealth;
			f_reloadTimer = f_encryptionFloat;
			yield return WaitReload;
		}
	}

	void Update () {
		// 스킬 쿨타임 체크
		if(f_reloadTimer < f_value) {
			if(!PlayManager.b_isPause) {
				f_reloadTimer += Time.deltaTime;
			}
		} else {
			f_reloadTimer = f_value;
		}

		// 스킬 비율 갱신
		f_reloadPer = (f_reloadTimer - f_encryptionFloat) / (f_value - f_encryptionFloat);
	}

	// 스킬 이미지 설정
	private void V_SetButton() {  
		NGUIPlay_SkillButton cs_SkillButton = GameObject.Find("skill_Container").GetComponent<NGUIPlay_SkillButton>();
		cs_SkillButton.StartCoroutine(cs_SkillButton.IE_PassiveSkill(this));
	}
}
