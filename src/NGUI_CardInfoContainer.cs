using UnityEngine;

/// <summary>
/// Large info panel for one card: background, image, name and two skill slots; a null card clears
/// everything.
/// </summary>
public class NGUI_CardInfoContainer : MonoBehaviour 
{	
	private UISprite ngui_CardSprite = null;				// 카드 스프라이트
	private UISprite ngui_ImgSprite = null;					// 이미지 스프라이트
	private NGUILabel_Localization cs_NameLabel = null;		// 카드 이름 라벨
	
	private NGUI_SkillContainer cs_Skill1Button = null;		// 스킬 컨테이너 1
	private NGUI_SkillContainer cs_Skill2Button = null;		// 스킬 컨테이너 2
	
	/// <summary>
	/// 1. 초기화
	/// </summary>
	void Awake()
	{
		this.ngui_CardSprite = transform.FindChild("background_Sprite").GetComponent<UISprite>();
		this.ngui_ImgSprite = transform.FindChild("img_Sprite").GetComponent<UISprite>();
		this.cs_NameLabel = transform.FindChild("name_Label").GetComponent<NGUILabel_Localization>();
		
		this.cs_Skill1Button = transform.FindChild("skill1_Button").GetComponent<NGUI_SkillContainer>();
		this.cs_Skill2Button = transform.FindChild("skill2_Button").GetComponent<NGUI_SkillContainer>();
	}
	
	
	// ------------------------------------------
	// ** 카드 정보
	// ------------------------------------------
	/// <summary>
	/// 카드 객체 정보를 받아 각 데이터에 맞게 카드 정보 컨테이너 셋팅.
	/// </summary>
	/// <param name="cs_Card"> 카드 객체 </param>
	public void V_ShowCardInfo(Snake_Card cs_Card)
	{
		//-- 빈 카드, 배경 이미지, 카드 이름.. 등등 존재
		if(cs_Card != null)
		{
			// 배경 이미지
			this.ngui_CardSprite.spriteName = "bigCard0"+ cs_Card.i_cardInfoArray[(int)Lib.Card.Info.Lvl] +"_Background";
			
			// 카드 이미지
			this.ngui_ImgSprite.spriteName = ""+ cs_Card.i_cardInfoArray[2];
			this.ngui_ImgSprite.color = Util.Player.C_PlayerColor((int)cs_Card.i_cardInfoArray[3]);
			
			// 카드 이름
			this.cs_NameLabel.V_SetTextNo( (int)cs_Card.i_cardInfoArray[0] );
			
			//-- 스킬 1 (발사)
			if((int)cs_Card.i_skillNoArray[0] != 0)
			{
				// 값을 구함
				float f_value = ((float)cs_Card.f_skillValueArray[0] - (float)cs_Card.f_encryptionFloatArray[0]);
				
				// 값을 구했으면, 이제 텍스트에 올바른 출력 방식을 파싱 (출력되는 실수의 소수점 자리수를.. f3 형태로 ToString에 문자열로 때림)
				string s_floatPoint = Util.Other.S_FindText(DataManager.XNL_SkillNodeList, "SKILLNO", (int)cs_Card.i_skillNoArray[0], "DP");
				// The DP column becomes a numeric format string; "2" gives "f2", so 10 is shown as
				// "10.00". A DP value that does not parse throws.
				s_floatPoint = "f" +float.Parse(s_floatPoint);
				
				// 스킬 정보 셋팅
				this.cs_Skill1Button.V_SetSkillInfo((int)cs_Card.i_skillNoArray[0], (int)cs_Card.i_cardInfoArray[(int)Lib.Card.Info.Lvl], f_value, s_floatPoint);
			}
			//-- 스킬 없음.
			else
			{
				this.cs_Skill1Button.V_EmptyInfo();
			}
			
			//-- 스킬 2 (효과 중첩)
			if((int)cs_Card.i_skillNoArray[1] != 0)
			{
				// 값을 구함
				float f_value = ((float)cs_Card.f_skillValueArray[1] - (float)cs_Card.f_encryptionFloatArray[1]);
				
				// 값을 구했으면, 이제 텍스트에 올바른 출력 방식을 파싱 (출력되는 실수의 소수점 자리수를.. f3 형태로 ToString에 문자열로 때림)
				string s_floatPoint = Util.Other.S_FindText(DataManager.XNL_SkillNodeList, "SKILLNO", (int)cs_Card.i_skillNoArray[1], "DP");
				s_floatPoint = "f" +float.Parse(s_floatPoint);
				
				// 스킬 정보 셋팅
				this.cs_Skill2Button.V_SetSkillInfo((int)cs_Card.i_skillNoArray[1], (int)cs_Card.i_cardInfoArray[(int)Lib.Card.Info.Lvl], f_value, s_floatPoint);
			}
			//-- 스킬 없음.
			else
			{
				this.cs_Skill2Button.V_EmptyInfo();
			}
		}
		//-- 빈 카드 (숨김 처리)
		else
		{
			//--	해당 위젯의 배경에 불러올 텍스쳐 이미지가 없다면, null 문자열을 넣으면 경고 메세지가 뜨는데..
			//		이걸 좀더 깔끔하게 다루기 위해서, 빈 텍스쳐 이미지를 만들어놓고 불러 들입니다 :]
			this.ngui_CardSprite.spriteName = "emptyCard_Background";
			
			// 이미지, 텍스트 초기화, 스킬 컨테이너 초기화...
			this.ngui_ImgSprite.spriteName = string.Empty;
			this.cs_NameLabel.V_EmptyText();
			
			this.cs_Skill1Button.V_EmptyInfo();
			this.cs_Skill2Button.V_EmptyInfo();
		}
	}
}
