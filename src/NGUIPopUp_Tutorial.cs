using UnityEngine;
using System.Collections;

/// <summary>
/// Tutorial overlay with one step per instance: each popup shows a touch area and arrow for the
/// current step, fires the real button when tapped, then fades out and advances the shared step
/// index.
/// </summary>
public class NGUIPopUp_Tutorial : MonoBehaviour 
{	
	public bool b_isActive = false;				// 현재 팝업창이 열려있는지? (필요에 따라 선택적으로 사용)
	/// <summary>
	/// Static, so the step survives across popup instances and scenes; nothing shown here resets
	/// it.
	/// </summary>
	private static int i_stepIndex = 0;			// 튜토리얼 인덱스
	
	private UIWidget ngui_Widget = null;		// 팝업창 (문) 대상
	private Collider c_Collider = null;			// 팝업창의 터치 충돌체
	
	private NGUIPopUp_Tutorial_TouchArea cs_Touch;	// 튜토리얼 터치 영역
	private NGUIPopUp_Tutorial_Arrow cs_Arrow;		// 튜토리얼 화살표 (텍스트)
	
	
	/// <summary>
	/// 1. 초기화
	/// </summary>
	void Awake()
	{
		this.ngui_Widget = GetComponent<UIWidget>();
		this.c_Collider = GetComponent<Collider>();
		
		this.cs_Touch = transform.FindChild("tutTouchArea_Button").GetComponent<NGUIPopUp_Tutorial_TouchArea>();
		this.cs_Arrow = transform.FindChild("tutArrow_Widget").GetComponent<NGUIPopUp_Tutorial_Arrow>();
	}
	
	/// <summary>
	/// 2. 초기 위치 지정, 팝업창 연출
	/// </summary>
	void Start()
	{
		this.ngui_Widget.alpha = 0.0f;
		// The step layout must be set before the fade-in so the touch area and arrow never appear
		// at old positions.
		this.V_StepControl();
		StartCoroutine(this.IE_FadeEffect(true));
	}
	
	
	// ------------------------------------------
	// ** 버튼 통제
	// ------------------------------------------
	/// <summary>
	/// 버튼 통제 함수. 버튼을 누르든, 터치 영역으로 터치하든 강제로 버튼을 작동시킵니다.
	/// </summary>
	public void V_ButtonControl()
	{
		//-- 튜토리얼이 켜져있어야 수행
		if(this.b_isActive == true)
		{
			//-- 화살표 동작 조정
			switch(i_stepIndex)
			{
				//-- 최종 확인
				case 14:
					// GameObject.Find only sees active objects, so each step assumes its target
					// button is active in the current scene when tapped.
					GameObject.Find("back_Button").GetComponent<NGUIMerge_BackButton>().OnClick();
					break;
					
				//-- 확인
				case 13:
					GameObject.Find("ok_Button").GetComponent<NGUIMerge_Effect_OkButton>().OnClick();
					break;
				
				//-- 가능
				case 12:
					GameObject.Find("yes_Button").GetComponent<NGUIPopUp_Info_Button>().OnClick();
					break;
				
				//-- 합성 버튼
				case 11:
					GameObject.Find("merge_Button").GetComponent<NGUIMerge_MergeButton>().OnClick();
					break;
				
				//-- 원소 카드 클릭
				case 10:
					// Scans from the last card slot backwards and clicks the first active card, so
					// the card with the highest index is chosen.
					for(int i = (MergeManager.Instance.cs_CardPanel.cs_NGUICardArray.Length-1);  i > -1;  --i)
					{
						if(MergeManager.Instance.cs_CardPanel.cs_NGUICardArray[i].gameObject.activeInHierarchy == true)
						{
							MergeManager.Instance.V_CardButton(MergeManager.Instance.cs_CardPanel.cs_NGUICardArray[i].CS_Card);
							break;
						}
					}
					// While the merge percent, cast to int, is at or below 90, the method returns
					// early: the popup stays open and the step does not advance, so the player
					// keeps tapping cards. Only above 90 does it break through to close and
					// advance.
					if((int)MergeManager.Instance.cs_MergePanel.i_mergePercent <= 10)
					{
						return;
					}
					if((int)MergeManager.Instance.cs_MergePanel.i_mergePercent <= 20)
					{
						return;
					}
					if((int)MergeManager.Instance.cs_MergePanel.i_mergePercent <= 30)
					{
						return;
					}
					if((int)MergeManager.Instance.cs_MergePanel.i_mergePercent <= 40)
					{
						return;
					}
					if((int)MergeManager.Instance.cs_MergePanel.i_mergePercent <= 50)
					{
						return;
					}
					if((int)MergeManager.Instance.cs_MergePanel.i_mergePercent <= 60)
					{
						return;
					}
					if((int)MergeManager.Instance.cs_MergePanel.i_mergePercent <= 70)
					{
						return;
					}
					if((int)MergeManager.Instance.cs_MergePanel.i_mergePercent <= 80)
					{
						return;
					}
					if((int)MergeManager.Instance.cs_MergePanel.i_mergePercent <= 90)
					{
						return;
					}
					break;
					
				//-- 합성 버튼
				case 9:
					GameObject.Find("merge_Button").GetComponent<NGUITitle_MergeButton>().OnClick();
					break;
				
				//-- 카드 화면 BACK 버튼
				case 8:
					GameObject.Find("back_Button").GetComponent<NGUICard_BackButton>().OnClick();
					break;
					
				//-- OK 버튼 (Rare 등장 화면)
				case 7:
					GameObject.Find("ok_Button").GetComponent<NGUICard_Effect_OKButton>().OnClick();
					break;
				
				//-- 카드 패키지 구입 '네' 버튼 (Rare 카드팩 구입 요청)
				case 6:
					GameObject.Find("yes_Button").GetComponent<NGUICard_PopUp_CardPackButton>().OnClickForTutorial();
					break;
					
				//-- 카드 패키지 (Rare)
				case 5:
					GameObject.Find("lvl1CardPack_Container").GetComponent<NGUICard_CardPackButton>().OnClick();
					break;
				
				//-- 계속 버튼 (가진 카드 보기)
				case 4:
					GameObject.Find("card_Button").GetComponent<NGUIPlay_GameOver_Button>().OnClick();
					break;
				
				//-- 다시 플레이 버튼
				case 3:
					GameObject.Find("play_Button").GetComponent<NGUISelect_PlayButton>().OnClick();
					break;
					
				//-- Easy 난이도 클릭
				case 2:
					GameObject.Find("easy_Button").GetComponent<NGUISelect_DifficultyButton>().OnClick();
					break;
					
				//-- 장착
				case 1:
					// Equips the card in the last slot of the select panel; this assumes the array
					// is not empty.
					SelectManager.Instance.V_CardButton(SelectManager.Instance.cs_CardPanel.cs_NGUICardArray[SelectManager.Instance.cs_CardPanel.cs_NGUICardArray.Length-1].CS_Card);
					break;
					
				//-- 게임 스타트 버튼
				case 0:
					GameObject.Find("start_Button").GetComponent<NGUITitle_StartButton>().OnClick();
					break;
			}
			
			// 팝업창 닫기
			StartCoroutine(this.IE_FadeEffect(false));
			
			// 지시(연출 순서) 인덱스 증가
			++i_stepIndex;
		}
	}
	
	/// <summary>
	/// 튜토리얼 단계별 실행 통제
	/// </summary>
	private void V_StepControl()
	{
		switch(i_stepIndex)
		{
			//-- 최종 확인
			case 14:
				// Touch areas are given as a local centre plus width and height in NGUI pixels.
				// The arrow sits next to the area and is rotated so that it points at it.
				this.cs_Touch.V_SetTouchArea(new Vector2(580.0f, 300.0f), 60, 66);
				this.cs_Arrow.V_SetArrow(new Vector2(530.0f, 300.0f), Quaternion.Euler(0, 0, 90.0f));
				break;
				
			//-- 확인
			case 13:
				this.cs_Touch.V_SetTouchArea(new Vector2(375.0f, -150.0f), 196, 84);
				this.cs_Arrow.V_SetArrow(new Vector2(375.0f, -95.0f));
				break;
			
			//-- 가능
			case 12:
				this.cs_Touch.V_SetTouchArea(new Vector2(125.0f, -200.0f), 196, 84);
				this.cs_Arrow.V_SetArrow(new Vector2(125.0f, -130.0f));
				break;
			
			//-- 합성 버튼
			case 11:
				this.cs_Touch.V_SetTouchArea(new Vector2(535.0f, -200.0f), 166, 226);
				this.cs_Arrow.V_SetArrow(new Vector2(535.0f, -85.0f));
				break;
			
			//-- 원소 카드 클릭
			case 10:
				// Runs beside the touch area setup; this coroutine chains three description popups
				// as the merge percent rises.
				StartCoroutine(this.IE_MergeDescription());
				this.cs_Touch.V_SetTouchArea(new Vector2(-520.0f, 90.0f), 108, 150);
				this.cs_Arrow.V_SetArrow(new Vector2(-470.0f, 90.0f), Quaternion.Euler(0, 0, -90.0f));
				break;
				
			//-- 합성 버튼
			case 9: 
				this.cs_Touch.V_SetTouchArea(new Vector2(390.0f, 30.0f), 394, 128);
				this.cs_Arrow.V_SetArrow(new Vector2(165.0f, 30.0f), Quaternion.Euler(0, 0, 90.0f));
				break;
			
			//-- 카드 화면 BACK 버튼
			case 8: 
				this.cs_Touch.V_SetTouchArea(new Vector2(580.0f, 300.0f), 60, 66);
				this.cs_Arrow.V_SetArrow(new Vector2(530.0f, 300.0f), Quaternion.Euler(0, 0, 90.0f));
				break;
				
			//-- OK 버튼 (Rare 등장 화면)
			case 7:
				this.cs_Touch.V_SetTouchArea(new Vector2(375.0f, -50.0f), 196, 84);
				this.cs_Arrow.V_SetArrow(new Vector2(375.0f, -5.0f));
				break;
			
			//-- 카드 패키지 구입 '네' 버튼 (Rare 카드팩 구입 요청)
			case 6:
				this.cs_Touch.V_SetTouchArea(new Vector2(115.0f, -250.0f), 196, 84);
				this.cs_Arrow.V_SetArrow(new Vector2(115.0f, -205.0f));
				break;
				
			//-- 카드 패키지 (Rare)
			case 5:
				this.cs_Touch.V_SetTouchArea(new Vector2(-450.0f, -45.0f), 250, 416);
				this.cs_Arrow.V_SetArrow(new Vector2(-450.0f, 160.0f));
				break;
			
			//-- 계속 버튼 (가진 카드 보기)
			case 4: 
				this.cs_Touch.V_SetTouchArea(new Vector2(0.0f, -190.0f), 226, 84);
				this.cs_Arrow.V_SetArrow(new Vector2(0.0f, -140.0f));
				break;
			
			//-- 다시 플레이 버튼
			case 3: 
				this.cs_Touch.V_SetTouchArea(new Vector2(300.0f, -260.0f), 346, 114);
				this.cs_Arrow.V_SetArrow(new Vector2(300.0f, -200.0f));
				break;
				
			//-- Easy  난이도 클릭
			case 2: 
				this.cs_Touch.V_SetTouchArea(new Vector2(90.0f, -130.0f), 196, 96);
				this.cs_Arrow.V_SetArrow(new Vector2(90.0f, -90.0f));
				break;
				
			//-- 장착
			case 1: 
				this.cs_Touch.V_SetTouchArea(new Vector2(-515.0f, 80.0f), 126, 175);
				this.cs_Arrow.V_SetArrow(new Vector2(-460.0f, 80.0f), Quaternion.Euler(0, 0, -90.0f));
				break;
				
			//-- 게임 스타트 버튼
			case 0: 
				this.cs_Touch.V_SetTouchArea(new Vector2(325.0f, 200.0f), 522, 182);
				this.cs_Arrow.V_SetArrow(new Vector2(30.0f, 200.0f), Quaternion.Euler(0, 0, 90.0f));
				break;
		}
	}
	
	/// <summary>
	/// 팝업창 등장 / 소멸 (연출) 
	/// </summary>
	IEnumerator IE_FadeEffect(bool b_isIn = true)
	{
		//-- 등장 연출
		if(b_isIn == true)
		{
			// 활성화 (후에 필요하면 선택적으로 사용)
			this.b_isActive = true;
			this.c_Collider.enabled = true;
			
			// 서서히 등장
			while(this.ngui_Widget.alpha < 1.0f && this.b_isActive == true)
			{
				this.ngui_Widget.alpha += (5.0f *Time.deltaTime);
				yield return null;
			}
		}
		//-- 사라지는 연출
		else 
		{
			// 비활성화 (후에 필요하면 선택적으로 사용)
			this.b_isActive = false;
			this.c_Collider.enabled = false;
			
			// 서서히 사라진 후 파괴
			while(this.ngui_Widget.alpha > 0.0f && this.b_isActive == false)
			{
				this.ngui_Widget.alpha -= (5.0f *Time.deltaTime);
				yield return null;
			}
			
			Destroy(this.gameObject);
		}
	}
	
	
	//--------------------------------------------
	//  ** 각 튜토리얼의 지시에 필요한 모든 내용들
	//--------------------------------------------
	#region

	// ------------------------------------------
	// ** Public Property
	// ------------------------------------------
	/// <summary>
	/// 튜토리얼 인덱스 프로퍼티
	/// </summary>
	public static int I_StepIndex
	{
		get
		{
			return NGUIPopUp_Tutorial.i_stepIndex;
		}
	}

	
	// ------------------------------------------
	// ** Private Function
	// ------------------------------------------
	/// <summary>
	/// 합성 설명, 합성 확률 10% 및 20% 도달 시, 다음 설명 창 띄우기
	/// </summary>
	IEnumerator IE_MergeDescription()
	{
		NGUIPopUp_Description cs_Description = Util.CreateNGUI.CS_Description(GameObject.Find("popUp_Panel"), false);
		cs_Description.V_SetText(50009);
		cs_Description.V_SetPosition(new Vector2(-95.0f, -90.0f));
		cs_Description.V_SetCollider(false);
		
		// The test is an exact equality on the int-cast percent, so if the percent jumps past 10
		// without landing on it the wait never ends.
		yield return new WaitUntil( () => (int)MergeManager.Instance.cs_MergePanel.i_mergePercent == 10 );
		
		cs_Description.StartCoroutine(cs_Description.IE_FadeEffect(false));
		
		// 두번째, 10% 도달 시,
		cs_Description = Util.CreateNGUI.CS_Description(GameObject.Find("popUp_Panel"), false);
		cs_Description.V_SetText(50010);
		cs_Description.V_SetPosition(new Vector2(95.0f, -90.0f));
		cs_Description.V_SetCollider(false);
		
		yield return new WaitUntil( () => (int)MergeManager.Instance.cs_MergePanel.i_mergePercent == 20 );
		
		cs_Description.StartCoroutine(cs_Description.IE_FadeEffect(false));
		
		// 세번째, 20% 도달 시,
		cs_Description = Util.CreateNGUI.CS_Description(GameObject.Find("popUp_Panel"), false);
		cs_Description.V_SetText(50011);
		cs_Description.V_SetPosition(new Vector2(130.0f, -140.0f));
		cs_Description.V_SetCollider(false);
		
		// The last hint stays up until this tutorial popup starts its fade-out.
		yield return new WaitUntil( () => this.b_isActive == false );
		
		cs_Description.StartCoroutine(cs_Description.IE_FadeEffect(false));
	}
	
	
	#endregion
}
