using UnityEngine;

/// <summary>
/// Resizable tap target for the tutorial; it forwards press visuals to the real button of the
/// current step and sends the click to the parent tutorial.
/// </summary>
public class NGUIPopUp_Tutorial_TouchArea : MonoBehaviour 
{	
	private UIWidget ngui_Widget = null;					// 버튼의 위젯
	private NGUIPopUp_Tutorial cs_Tutorial = null;			// 상위 부모의 튜토리얼 스크립트
	
	/// <summary>
	/// 1. 초기화
	/// </summary>
	void Awake()
	{
		this.ngui_Widget = GetComponent<UIWidget>();
		// The parent must hold NGUIPopUp_Tutorial; it is found once in Awake.
		this.cs_Tutorial = transform.parent.GetComponent<NGUIPopUp_Tutorial>();
	}
	
	
	/// <summary>
	/// 터치한 영역에 맞게, 위젯 크기와 버튼 위치 조절
	/// </summary>
	public void V_SetTouchArea(Vector2 v2_Position, int i_widgetWidth, int i_widgetHeight)
	{
		this.transform.localPosition = v2_Position;
		this.ngui_Widget.width = i_widgetWidth;
		this.ngui_Widget.height = i_widgetHeight;
	}
	
	/// <summary>
	/// 해당 버튼을 강제로 누릅니다. OnPress
	/// </summary>
	void OnPress(bool b_isPressed)
	{
		//-- 튜토리얼이 켜져있어야 수행
		if(this.cs_Tutorial.b_isActive == true)
		{
			// Steps 10, 5, 2 and 1 have empty cases: their targets get no press visual, only the
			// click that V_ButtonControl sends.
			switch(NGUIPopUp_Tutorial.I_StepIndex)
			{
				//-- 최종 확인
				case 14:
					GameObject.Find("back_Button").GetComponent<NGUIMerge_BackButton>().OnPress(b_isPressed);
					break;
				
				//-- 확인
				case 13:
					GameObject.Find("ok_Button").GetComponent<NGUIMerge_Effect_OkButton>().OnPress(b_isPressed);
					break;
				
				//-- 가능
				case 12:
					GameObject.Find("yes_Button").GetComponent<NGUIPopUp_Info_Button>().OnPress(b_isPressed);
					break;
				
				//-- 합성 버튼 
				case 11:
					GameObject.Find("merge_Button").GetComponent<NGUIMerge_MergeButton>().OnPress(b_isPressed);
					break;
				
				//-- 원소 카드 클릭
				case 10:
					
					break;
				
				//-- 합성 버튼
				case 9:
					GameObject.Find("merge_Button").GetComponent<NGUITitle_MergeButton>().OnPress(b_isPressed);
					break;
				
				//-- 카드 화면 BACK 버튼
				case 8:
					GameObject.Find("back_Button").GetComponent<NGUICard_BackButton>().OnPress(b_isPressed);
					break;
				
				//-- OK 버튼 (Rare 등장 화면)
				case 7:
					GameObject.Find("ok_Button").GetComponent<NGUICard_Effect_OKButton>().OnPress(b_isPressed);
					break;
				
				//-- 카드 패키지 구입 '네' 버튼 (Rare 카드팩 구입 요청)
				case 6:
					GameObject.Find("yes_Button").GetComponent<NGUICard_PopUp_CardPackButton>().OnPress(b_isPressed);
					break;
					
				//-- 카드 패키지 (Rare) 
				case 5:
					
					break;
				
				//-- 계속 버튼 (가진 카드 보기)
				case 4:
					GameObject.Find("card_Button").GetComponent<NGUIPlay_GameOver_Button>().OnPress(b_isPressed);
					break;
				
				//-- 다시 플레이 버튼
				case 3:
					GameObject.Find("play_Button").GetComponent<NGUISelect_PlayButton>().OnPress(b_isPressed);
					break;
					
				//-- Easy 난이도 클릭
				case 2:
					
					break;
					
				//-- 장착
				case 1:
					
					break;
					
				//-- 게임 스타트 버튼
				case 0:
					GameObject.Find("start_Button").GetComponent<NGUITitle_StartButton>().OnPress(b_isPressed);
					break;
			}
		}
	}
	
	/// <summary>
	/// 해당 버튼을 강제로 누릅니다. OnClick
	/// </summary>
	void OnClick()
	{
		// Clicks are not gated here; V_ButtonControl checks b_isActive itself.
		this.cs_Tutorial.V_ButtonControl();
	}
}
