using UnityEngine;

/// <summary>
/// Arrow and label of the tutorial pointer; the label must stay upright whatever way the arrow
/// points.
/// </summary>
public class NGUIPopUp_Tutorial_Arrow : MonoBehaviour 
{	
	private UISprite ngui_ArrowSprite = null;		// 화살표 스프라이트
	private UISprite ngui_LabelSprite = null;		// 화살표 배경(네모)의 스프라이트
	
	/// <summary>
	/// 1. 초기화
	/// </summary>
	void Awake()
	{
		this.ngui_ArrowSprite = transform.FindChild("tutArrow_Sprite").GetComponent<UISprite>();
		this.ngui_LabelSprite = transform.FindChild("tutLabel_Sprite").GetComponent<UISprite>();
	}
	
	
	/// <summary>
	/// 화살표 위치를 변경.
	/// 굳이 회전 조작을 하지 않아도 되는 화살표에 대한 대응.
	/// </summary>
	public void V_SetArrow(Vector2 v2_Position)
	{
		this.transform.localPosition = v2_Position;
	}
	
	
	/// <summary>
	/// 화살표 위치 변경, 화살표 회전값을 조절.
	/// </summary>
	public void V_SetArrow(Vector2 v2_Position, Quaternion q_Rotation)
	{
		this.transform.localPosition = v2_Position;
		
		// 부모의 회전값은 변경(상하좌우)
		this.transform.rotation = q_Rotation;
		
		// 실제로 회전할 화살표만 회전값 변경
		this.ngui_ArrowSprite.transform.rotation = q_Rotation;
		
		// 이외 오브젝트는 회전 0으로
		this.ngui_LabelSprite.transform.eulerAngles = Vector3.zero;
	}
}
