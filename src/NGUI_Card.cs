using UnityEngine;

/// <summary>
/// NGUI로 구현된 카드의 세팅.
/// 게임 내부의 스크립트와 연동되는 정보가 담겨있습니다.
/// </summary>
public class NGUI_Card : MonoBehaviour 
{	
	/// <summary>
	/// The card data shown by this widget; setting it through CS_Card redraws every sprite.
	/// </summary>
	private Snake_Card cs_Card = null;			// Snake_Card의 참조
	
	private UISprite ngui_CardSprite = null;	// 카드 스프라이트
	private UISprite ngui_ImgSprite = null;		// 이미지 스프라이트
	private UISprite ngui_Skill1Sprite = null;	// 스킬 스프라이트 1
	private UISprite ngui_Skill2Sprite = null;	// 스킬 스프라이트 2
	private Vector2 v2_Skill1Pos;				// 스킬 1의 로컬 좌표
	private Vector2 v2_Skill2Pos;				// 스킬 2의 로컬 좌표
	private Vector2 v2_SkillCenterPos;			// 스킬 1의 로컬 중앙 좌표
	
	
	/// <summary>
	/// 0. 초기화
	/// </summary>
	void Awake()
	{
		//-- 컴포넌트 찾기
		this.ngui_CardSprite = transform.FindChild("card_Sprite").GetComponent<UISprite>();
		this.ngui_ImgSprite = transform.FindChild("img_Sprite").GetComponent<UISprite>();
		this.ngui_Skill1Sprite = transform.FindChild("skill1_Sprite").GetComponent<UISprite>();
		this.ngui_Skill2Sprite = transform.FindChild("skill2_Sprite").GetComponent<UISprite>();
		
		//-- 스킬의 위치 셋팅
		this.v2_Skill1Pos = this.ngui_Skill1Sprite.transform.localPosition;
		this.v2_Skill2Pos = this.ngui_Skill2Sprite.transform.localPosition;
		// The centre slot keeps skill 1's y and takes the image's x, so a single skill lines up
		// under the picture.
		this.v2_SkillCenterPos = this.v2_Skill1Pos;
		this.v2_SkillCenterPos.x = this.ngui_ImgSprite.transform.localPosition.x;
	}
	
	
	/// <summary>
	/// Snake_Card의 프로퍼티
	/// </summary>
	public Snake_Card CS_Card
	{
		get
		{
			return this.cs_Card;
		}
		
		set
		{
			this.cs_Card = value;
			
			if(this.cs_Card != null)
			{
				// Index 1 is the card level, used in the sprite name: a value of 2 gives
				// "lvl2Card_Sprite". Index 2 is the image name and index 3 picks the tint colour.
				this.ngui_CardSprite.spriteName = "lvl"+ this.cs_Card.i_cardInfoArray[(int)Lib.Card.Info.Lvl] +"Card_Sprite";	// 이름: lvl(1)Card_Sprite
				this.ngui_ImgSprite.spriteName = ""+ this.cs_Card.i_cardInfoArray[2];					// card_x 폴더에서 이미지 이름만 넣어주면 됨
				this.ngui_ImgSprite.color = Util.Player.C_PlayerColor((int)this.cs_Card.i_cardInfoArray[3]);	// i_skinCost값에 따라 다른 색 
				
				//-- 스킬 1 유무
				if((int)this.cs_Card.i_skillNoArray[0] != 0)	// 0이 아니면 있는 것
				{
					this.ngui_Skill1Sprite.spriteName = ""+ this.cs_Card.i_skillNoArray[0];
				}
				// 없다면 아무것도 없고
				else
				{
					this.ngui_Skill1Sprite.spriteName = string.Empty;
				}
				
				//-- 스킬 2 유무
				if((int)this.cs_Card.i_skillNoArray[1] != 0)	// 0이 아니면 있는 것
				{
					this.ngui_Skill2Sprite.spriteName = ""+ this.cs_Card.i_skillNoArray[1];
				}
				// 없다면 아무것도 없고
				else
				{
					this.ngui_Skill2Sprite.spriteName = string.Empty;
				}
				
				//-- 스킬 2에 설정된 값이 존재한다면? (양쪽 다 있음)
				if((int)this.cs_Card.i_skillNoArray[1] != 0)	// 0이 아니면 있는 것
				{
					// 스킬 1과 2 위치 옮기기
					this.ngui_Skill1Sprite.transform.localPosition = this.v2_Skill1Pos;
					this.ngui_Skill2Sprite.transform.localPosition = this.v2_Skill2Pos;
				}
				//-- 없다면 중앙으로 옮김
				else
				{
					//-- 스킬 1을 중앙으로 위치 옮기기
					this.ngui_Skill1Sprite.transform.localPosition = this.v2_SkillCenterPos;
				}
			}
			
			// 카드가 없다면 (예외 처리, nullCard_Sprite의 이미지로 카드 설정)
			else
			{
				this.ngui_CardSprite.spriteName = "nullCard_Sprite";
				
				// 이미지, 스킬 1, 스킬 2 이름 없다.
				this.ngui_ImgSprite.spriteName = string.Empty;
				this.ngui_Skill1Sprite.spriteName = string.Empty;
				this.ngui_Skill2Sprite.spriteName = string.Empty;
			}
			
			// 항상 전면으로 셋팅
			this.V_ShowFront();
		}
	}
	
	
	/// <summary>
	/// 항상 카드를 앞면으로 보여줍니다.
	/// </summary>
	public void V_ShowFront()
	{
		// 소환 영역 비활성화에 따른 비활성화 해소
		this.ngui_CardSprite.alpha = 1.0f;
		this.ngui_ImgSprite.alpha = 1.0f;
		this.ngui_Skill1Sprite.alpha = 1.0f;
		this.ngui_Skill2Sprite.alpha = 1.0f;
	}
	
	/// <summary>
	/// 뒷면을 보여줍니다.
	/// </summary>
	public void V_ShowBack()
	{
		// Changing the sprite name to the back image means a later V_ShowFront alone will not
		// restore the face; the CS_Card setter has to run again.
		this.ngui_CardSprite.spriteName = "cardBack_Sprite";
		this.ngui_CardSprite.alpha = 1.0f;
		this.ngui_ImgSprite.alpha = 0.0f;
		this.ngui_Skill1Sprite.alpha = 0.0f;
		this.ngui_Skill2Sprite.alpha = 0.0f;
	}
	
	/// <summary>
	/// 카드 숨기기.
	/// </summary>
	public void V_Hide()
	{
		this.ngui_CardSprite.alpha = 0.0f;
		this.ngui_ImgSprite.alpha = 0.0f;
		this.ngui_Skill1Sprite.alpha = 0.0f;
		this.ngui_Skill2Sprite.alpha = 0.0f;
	}
}
