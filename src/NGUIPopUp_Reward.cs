using UnityEngine;
using System.Collections;

/// <summary>
/// Reward popup that fades in on Start, shows a text number and coin amount, and destroys itself
/// after fading out.
/// </summary>
public class NGUIPopUp_Reward : MonoBehaviour 
{	
	public bool b_isActive = false;				// 현재 팝업창이 열려있는지? (필요에 따라 선택적으로 사용)
	
	private UIWidget ngui_Widget = null;		// 팝업창 (문) 대상
	private Collider c_Collider = null;			// 팝업창의 터치 충돌체
	
	private NGUILabel_Localization cs_InfoLabel = null;		// 정보 텍스트 참조
	private NGUILabel_Localization cs_CoinLabel = null;			// 금액 텍스트 참조
	
	/// <summary>
	/// 1. 초기화
	/// </summary>
	void Awake()
	{
		this.ngui_Widget = GetComponent<UIWidget>();
		this.c_Collider = GetComponent<Collider>();
		
		this.cs_InfoLabel = transform.FindChild("info_Container/info_Label").GetComponent<NGUILabel_Localization>();
		this.cs_CoinLabel = transform.FindChild("info_Container/coin_Label").GetComponent<NGUILabel_Localization>();
	}
	
	/// <summary>
	/// 2. 초기 위치 지정, 팝업창 연출
	/// </summary>
	void Start()
	{
		// Alpha starts at zero so the fade-in coroutine has the full range to climb; at 5 per
		// second it takes about 0.2 seconds.
		this.ngui_Widget.alpha = 0.0f;
		StartCoroutine(this.IE_FadeEffect(true));
	}
	
	
	/// <summary>
	/// 팝업창 정보 텍스트 갱신
	/// </summary>
	/// <param name="i_textNo"> 텍스트 번호 </param>
	/// <param name="i_rewardAmount"> 보상 금액 </param>
	public void V_SetText(int i_textNo, int i_rewardAmount)
	{
		this.cs_InfoLabel.V_SetTextNo(i_textNo);
		this.cs_CoinLabel.V_SetText(i_rewardAmount.ToString());
	}
	
	/// <summary>
	/// 오케이 버튼을 누르면, 팝업창을 닫음
	/// </summary>
	public void V_OkButton()
	{
		StartCoroutine(this.IE_FadeEffect(false));
	}
	
	
	/// <summary>
	/// 팝업창 연출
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
			// The collider goes off before the fade so a second tap during fade-out cannot start
			// another close.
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
}
