using UnityEngine;

public class Snake_Body : MonoBehaviour {
	[HideInInspector]
	public Vector2 v2_TailPos;	// 꼬리 포지션 (관성)
	
	protected int i_tailDistance;	// 꼬리 길이
	private Vector2[] v2_PositionArray;	// 포지션 관리 배열

	// 포지션 배열 초기화
	protected void V_StartPosRecording () {
		// i_tailDistance must be at least 1, or reading the last slot of the array throws.
		v2_PositionArray = new Vector2[i_tailDistance];

		for(int i = 0; i < v2_PositionArray.Length; ++i) {
			v2_PositionArray[i] = transform.position;
		}
		v2_TailPos = v2_PositionArray[v2_PositionArray.Length - 1];
	}

	// 포지션 배열 갱신
	protected void V_SetTailPos () {
		// The array is shifted one slot per FixedUpdate, so v2_TailPos is this body's position
		// from i_tailDistance-1 physics steps ago.
		for(int i = v2_PositionArray.Length - 1; i > 0; --i) {
			v2_PositionArray[i] = v2_PositionArray[i - 1];
		}
		// 뱀의 현재 포지션 갱신
		v2_PositionArray[0] = transform.position;

		// 꼬리 포지션 갱신
		v2_TailPos = v2_PositionArray[v2_PositionArray.Length - 1];
	}
}
