using UnityEngine;

/// <summary>
/// Press feedback for the reward popup's OK button; it expects to sit directly under the
/// NGUIPopUp_Reward object.
/// </summary>
public class NGUIPopUp_Reward_Button : MonoBehaviour 
{	
	private UISprite ngui_Sprite = null;					// 버튼의 스프라이트
	private UILabel ngui_Label = null;						// 버튼의 텍스트(계속하기)
	
	private Vector2 v2_LabelOffPos = new Vector2(0.0f, 5.0f);		// 텍스트 오프 위치
	private Vector2 v2_LabelOnPos = new Vector2(0.0f, -3.0f);		// 텍스트 온 위치
	
	
	/// <summary>
	/// 1. 초기화
	/// </summary>
	void Awake()
	{
		this.ngui_Sprite = GetComponentInChildren<UISprite>();
		this.ngui_Label = GetComponentInChildren<UILabel>();
	}
	
	
	/// <summary>
	/// 버튼이 클릭되는 순간
	/// </summary>
	public void OnPress(bool b_isPressed)
	{
		//-- Press 시
		if(b_isPressed == true)
		{
			AudioManager.Instance.V_PlayClip(Lib.Aud.i_button, Lib.Aud.f_button);
			
			this.ngui_Sprite.spriteName = "defaultOn_Button";
			// The label drops by 8 units while pressed (y 5 to -3) so the text follows the pressed
			// sprite.
			this.ngui_Label.transform.localPosition = this.v2_LabelOnPos;
		}
		
		//-- Release 시
		else
		{
			this.ngui_Sprite.spriteName = "defaultOff_Button";
			this.ngui_Label.transform.localPosition = this.v2_LabelOffPos;
		}
	}
	
	
	/// <summary>
	/// 버튼 클릭 후, 버튼 떼는 순간 호출
	/// </summary>
	public void OnClick()
	{
		// The parent must carry NGUIPopUp_Reward, otherwise GetComponent returns null and this
		// call throws.
		this.transform.parent.GetComponent<NGUIPopUp_Reward>().V_OkButton();
	}
}
