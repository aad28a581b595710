/*
 * Body segment that follows the block in front of it. On enable it records its own trail, takes
 * the last joint in cs_BodyList (or the head) as its front, and appends itself to the list. Each
 * FixedUpdate it moves its bomb to the front block's tail point. When the front block is destroyed
 * or disabled, the bomb detaches. Because disabling also removes the joint from the list, the
 * segments behind it detach in turn.
 */
using UnityEngine;
using System.Collections.Generic;

public class Snake_Body_Joint : Snake_Body {
	private Snake_Body_Head cs_Head = null;
	private Snake_Body cs_FrontBlock = null;
	private Snake_Bomb cs_Bomb = null;

	private float f_blastRadius;

	void Awake () {
		cs_Head = PlayManager.Instance.cs_Player;
		cs_Bomb = GetComponent<Snake_Bomb>();
		f_blastRadius = cs_Bomb.f_blastRadius;
	}

	// 생성 초기화
	void OnEnable () {
		i_tailDistance = Lib.Bal.i_jointTailDistance;
		V_StartPosRecording();

		// 목록 내 몸체 수
		int i_listCount = cs_Head.cs_BodyList.Count;
		if(i_listCount == 0) {
			cs_FrontBlock = cs_Head;
		} else {
			cs_FrontBlock = cs_Head.cs_BodyList[i_listCount - 1];
		}
		// Later joints draw lower: the third joint (list count 2) gets sorting order −2.
		cs_Bomb.sr_Renderer.sortingOrder = -i_listCount;	// 렌더 우선순위 변경
		cs_Head.cs_BodyList.Add(this);
	}

	// Update is called once per frame
	void Update () {
		if(!cs_FrontBlock || !cs_FrontBlock.enabled) {
			// Detach speed scales with blast radius, so radius 2 gives a random speed between 2
			// and 3.
			cs_Bomb.StartCoroutine(cs_Bomb.IE_Detach(1.0f * f_blastRadius, 1.5f * f_blastRadius));
			enabled = false;
		} else if(!cs_Bomb.b_isActive) {
			enabled = false;
		}
	}

	void FixedUpdate () {
		if(!PlayManager.b_isPause) {
			// 앞의 몸체를 따라 이동한다
			if(cs_FrontBlock && cs_FrontBlock.enabled) {
				cs_Bomb.r2d_Rigidbody.MovePosition(cs_FrontBlock.v2_TailPos);
			}

			V_SetTailPos();
		}
	}
	
	void OnDisable () {
		cs_Head.cs_BodyList.Remove(this);
	}
}
