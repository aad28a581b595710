using UnityEngine;

/// <summary>
/// One skill slot of the card info panel; clicking it opens a description popup when the slot holds
/// a skill.
/// </summary>
public class NGUI_SkillContainer : MonoBehaviour 
{	
	/// <summary>
	/// Set in the inspector per slot; the popup appears here in the local space of popUp_Panel.
	/// </summary>
	public Vector2 v2_DescriptionPos;    // 카드 설명 팝업창이 생성될 지점 (수동으로 지정: 최소 y축에 -80만큼 빼줌)
	
	private int i_skillNo;								// 스킬 넘버
	private int i_skillLevel;
	private float f_skillValue;							// 스킬 값
	private string s_floatPoint;						// 스킬 값의 소수점 자리수
	
	private UISprite ngui_SkillSprite = null;			// 스킬 스프라이트
	private UISprite ngui_QuestionSprite = null;		// 물음표 스프라이트
	private NGUILabel_Localization cs_SkillLabel = null;		// 스킬 라벨
	
	/// <summary>
	/// 1. 초기화
	/// </summary>
	void Awake()
	{
		this.ngui_SkillSprite = transform.FindChild("skill_Sprite").GetComponent<UISprite>();
		this.ngui_QuestionSprite = transform.FindChild("question_Sprite").GetComponent<UISprite>();
		this.cs_SkillLabel = transform.FindChild("skill_Label").GetComponent<NGUILabel_Localization>();
	}
	
	
	/// <summary>
	/// 2. 처음엔 비활성해주기.
	/// </summary>
	void Start()
	{
		// On a first play the question-mark sprite starts hidden; after that it is shown whenever
		// a skill is set.
		if(TitleManager.b_firstPlay == true)
		{
			this.ngui_QuestionSprite.alpha = 0.0f;
		}
	}
	
	// ------------------------------------------
	// ** 컨테이너 클릭
	// ------------------------------------------
	/// <summary>
	/// 클릭시 스킬 설명 팝업창 생성
	/// </summary>
	void OnClick()
	{
		// Empty slots have i_skillNo 0 and open nothing.
		if(this.i_skillNo != 0)
		{
			NGUIPopUp_Description cs_Description = Util.CreateNGUI.CS_Description(GameObject.Find("popUp_Panel"), true);
			cs_Description.V_SetText(this.i_skillNo, this.i_skillLevel, this.f_skillValue, this.s_floatPoint);
			cs_Description.V_SetPosition(this.v2_DescriptionPos);
		}
	}
	
	// ------------------------------------------
	// ** 스킬 ID 및 라벨을 활성화
	// ------------------------------------------
	/// <summary>
	/// 스킬 ID와 라벨을 활성화합니다.
	/// </summary>
	public void V_SetSkillInfo(int i_targetSkillNo, int i_targetSkillLevel, float f_targetSkillValue, string s_targetFloatPoint)
	{
		if(TitleManager.b_firstPlay == false)
		{
			this.ngui_QuestionSprite.alpha = 1.0f;
		}
		
		this.ngui_SkillSprite.alpha = 1.0f;
		
		this.i_skillNo = i_targetSkillNo;
		this.i_skillLevel = i_targetSkillLevel;
		this.f_skillValue = f_targetSkillValue;
		this.s_floatPoint = s_targetFloatPoint;
		this.ngui_SkillSprite.spriteName = i_targetSkillNo.ToString();
		// s_floatPoint must be a valid numeric format such as "f2"; ToString throws a
		// FormatException on an invalid format.
		this.cs_SkillLabel.V_SetSkillNameNValue(this.i_skillNo, this.f_skillValue.ToString(this.s_floatPoint));
	}
	
	/// <summary>
	/// 스킬 ID와 라벨을 비활성화합니다.
	/// </summary>
	public void V_EmptyInfo()
	{
		this.i_skillNo = 0;
		this.f_skillValue = 0.0f;
		// i_skillLevel is not reset here, but it is only read when i_skillNo is non-zero, and that
		// happens only after V_SetSkillInfo has set the level again.
		this.s_floatPoint = string.Empty;
		
		this.ngui_SkillSprite.alpha = 0.0f;
		this.ngui_QuestionSprite.alpha = 0.0f;
		this.cs_SkillLabel.V_EmptyText();
	}
}
