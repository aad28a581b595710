/*
 * Fills in and fades in the card info panel. Awake caches the info widget and background, and
 * Start hides both. A caller runs IE_ShowDescription as a coroutine; it writes the card's level,
 * name and up to two skills, shows the background at once and fades the info in.
 */
using UnityEngine;
using System.Collections;

public class NGUICard_Effect_ResultContainer : MonoBehaviour
{
  //==========================================//
  //                 Field                    //
  //==========================================//
  //////////PrivateField
  private UIWidget ngui_CardInfoWidget;
  private UISprite ngui_BackgroundSprite;

  //==========================================//
  //                 Method                   //
  //==========================================//
  private void Awake()
  {
    ngui_CardInfoWidget = transform.FindChild("cardInfo_Widget").GetComponent<UIWidget>();
    ngui_BackgroundSprite = transform.FindChild("result_Background").GetComponent<UISprite>();
  }

  private void Start()
  {
    V_HideResult();
  }

  //정보창을 숨겨줌
  public void V_HideResult()
  {
    ngui_CardInfoWidget.alpha = 0;
    ngui_BackgroundSprite.alpha = 0;
  }

  //정보창의 사용 코루틴
  public IEnumerator IE_ShowDescription(Snake_Card cs_Card)
  {
    V_SetCardInfo(cs_Card);

    ngui_BackgroundSprite.alpha = 1;
    // At 5 alpha per second the fade takes about 0.2 s, and the final step may leave alpha just
    // above 1.
    while(ngui_CardInfoWidget.alpha < 1)
    {
      ngui_CardInfoWidget.alpha += 5 * Time.deltaTime;
      yield return 0;
    }
  }

  //카드의 정보를 카드로 부터 받아옴
  private void V_SetCardInfo(Snake_Card cs_Card)
  {
    //===========================Label==================================//
    //LevelLabel의 세팅
    NGUILabel_Localization levelLabel = transform.FindChild("cardInfo_Widget/level_Label").
                                         GetComponent<NGUILabel_Localization>();
    //이름 라벨의 세팅
    NGUILabel_Localization nameLabel = transform.FindChild("cardInfo_Widget/cardName_Label").
                                        GetComponent<NGUILabel_Localization>();

    //===========================Button==================================//
    NGUI_SkillContainer skill1Button = transform.FindChild("cardInfo_Widget/skill1_Button").
                                        GetComponent<NGUI_SkillContainer>();

    NGUI_SkillContainer skill2Button = transform.FindChild("cardInfo_Widget/skill2_Button").
                                        GetComponent<NGUI_SkillContainer>();

    //Set
    levelLabel.V_SetText("Lv." + cs_Card.i_cardInfoArray[(int)Lib.Card.Info.Lvl] + " Card");
    // Slot 0 of i_cardInfoArray is given to the name label as a text number.
    nameLabel.V_SetTextNo(cs_Card.i_cardInfoArray[0]);

    // A skill number of 0 marks an empty slot, which clears the button with no skill lookup.
    if(cs_Card.i_skillNoArray[0] != 0)
    {
      // The shown value is the stored value minus its matching f_encryptionFloatArray entry; for
      // example 12.5 with an entry of 2.5 gives 10.
      float f_value = cs_Card.f_skillValueArray[0] - cs_Card.f_encryptionFloatArray[0];

      // Reads the DP column of this skill's row, and float.Parse makes a text of 2 or 2.0 into
      // "f2"; DP text that isn't numeric makes float.Parse throw.
      string s_floatPoint = Util.Other.S_FindText(DataManager.XNL_SkillNodeList, "SKILLNO",
                        cs_Card.i_skillNoArray[0], "DP");
      s_floatPoint = "f" + float.Parse(s_floatPoint);
      skill1Button.V_SetSkillInfo(cs_Card.i_skillNoArray[0],
                                  cs_Card.i_cardInfoArray[(int)Lib.Card.Info.Lvl],
                                  f_value, s_floatPoint);
    }
    else
    {
      skill1Button.V_EmptyInfo();
    }

    // The second slot follows the same rules as the first.
    if(cs_Card.i_skillNoArray[1] != 0)
    {
      float f_value = cs_Card.f_skillValueArray[1] - cs_Card.f_encryptionFloatArray[1];

      string s_floatPoint = Util.Other.S_FindText(DataManager.XNL_SkillNodeList, "SKILLNO",
                        cs_Card.i_skillNoArray[1], "DP");
      s_floatPoint = "f" + float.Parse(s_floatPoint);
      skill2Button.V_SetSkillInfo(cs_Card.i_skillNoArray[1],
                                  cs_Card.i_cardInfoArray[(int)Lib.Card.Info.Lvl],
                                  f_value, s_floatPoint);
    }
    else
    {
      skill2Button.V_EmptyInfo();
    }
  }
}
