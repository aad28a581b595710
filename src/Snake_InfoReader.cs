using UnityEngine;
using System.Collections;

public class Snake_InfoReader : MonoBehaviour
{
    /// <summary>
    /// Start is a coroutine so the second skill is added one frame after the first.
    /// </summary>
    IEnumerator Start()
    {
        // With no selected card the snake keeps its default look and gets no skills.
        if (SelectManager.cs_Card != null)
        {
            Snake_Card cs_Card = SelectManager.cs_Card;

            // 이미지, 색상 불러오기
            V_SetImage((int)cs_Card.i_cardInfoArray[2], (int)cs_Card.i_cardInfoArray[3]);

            // 스킬 불러오기
            if ((int)cs_Card.i_skillNoArray[0] != 0)
                V_AddSkill((int)cs_Card.i_skillNoArray[0], (float)cs_Card.f_skillValueArray[0], (float)cs_Card.f_encryptionFloatArray[0]);

            yield return 0;

            if ((int)cs_Card.i_skillNoArray[1] != 0)
                V_AddSkill((int)cs_Card.i_skillNoArray[1], (float)cs_Card.f_skillValueArray[1], (float)cs_Card.f_encryptionFloatArray[1]);
        }
    }

    /// <summary>
    /// Applies the card's sprite and color to the head and records the color as the head's original
    /// color.
    /// </summary>
    private void V_SetImage(int i_spriteIndex, int i_colorIndex)
    {
        string s_ImageName = i_spriteIndex.ToString();
        // Sprites are looked up by name, so the sprite name must be the index written as a number
        // string.
        Sprite s_playerImage = Util.Other.S_SpritePicker(DataManager.S_PlayerImgArray, s_ImageName);

        int i_Code = i_colorIndex;
        Color c_PlayerColor = Util.Player.C_PlayerColor(i_Code);

        Snake_Body_Head cs_HeadInfo = GetComponent<Snake_Body_Head>();
        cs_HeadInfo.sr_Renderer.sprite = s_playerImage;
        cs_HeadInfo.sr_Renderer.color = c_PlayerColor;
        cs_HeadInfo.c_OriginalColor = c_PlayerColor;
    }

    /// <summary>
    /// Adds the skill component matching the skill number and passes it the sprite name, value and
    /// float from the card.
    /// </summary>
    private void V_AddSkill(int i_index, float f_value, float f_encryptionFloat)
    {
        switch (i_index)
        {
            case 30001:
                Skill_Active_Slow cs_SkillComponent = gameObject.AddComponent<Skill_Active_Slow>();
                // The skill number doubles as the skill icon's sprite name.
                cs_SkillComponent.s_spriteName = i_index.ToString();
                cs_SkillComponent.f_value = f_value;
                cs_SkillComponent.f_encryptionFloat = f_encryptionFloat;
                break;

            case 30002:
                Skill_Passive_ExtraJoint cs_SkillComponent2 = gameObject.AddComponent<Skill_Passive_ExtraJoint>();
                cs_SkillComponent2.s_spriteName = i_index.ToString();
                cs_SkillComponent2.f_value = f_value;
                cs_SkillComponent2.f_encryptionFloat = f_encryptionFloat;
                break;

            case 30003:
                Skill_Passive_SeekingBomb cs_SkillComponent3 = gameObject.AddComponent<Skill_Passive_SeekingBomb>();
                cs_SkillComponent3.s_spriteName = i_index.ToString();
                cs_SkillComponent3.f_value = f_value;
                cs_SkillComponent3.f_encryptionFloat = f_encryptionFloat;
                break;

            case 30004:
                Skill_Passive_Gravity cs_SkillComponent4 = gameObject.AddComponent<Skill_Passive_Gravity>();
                cs_SkillComponent4.s_spriteName = i_index.ToString();
                cs_SkillComponent4.f_value = f_value;
                cs_SkillComponent4.f_encryptionFloat = f_encryptionFloat;
                break;

            case 30005:
                Skill_Passive_BigBomb cs_SkillComponent5 = gameObject.AddComponent<Skill_Passive_BigBomb>();
                cs_SkillComponent5.s_spriteName = i_index.ToString();
                cs_SkillComponent5.f_value = f_value;
                cs_SkillComponent5.f_encryptionFloat = f_encryptionFloat;
                break;

            case 30006:
                Skill_Passive_Shield cs_SkillComponent6 = gameObject.AddComponent<Skill_Passive_Shield>();
                cs_SkillComponent6.s_spriteName = i_index.ToString();
                cs_SkillComponent6.f_value = f_value;
                cs_SkillComponent6.f_encryptionFloat = f_encryptionFloat;
                break;

            case 30007:
                Skill_Active_Missile cs_SkillComponent7 = gameObject.AddComponent<Skill_Active_Missile>();
                cs_SkillComponent7.s_spriteName = i_index.ToString();
                cs_SkillComponent7.f_value = f_value;
                cs_SkillComponent7.f_encryptionFloat = f_encryptionFloat;
                break;

            case 30008:
                Skill_Active_EMP cs_SkillComponent8 = gameObject.AddComponent<Skill_Active_EMP>();
                cs_SkillComponent8.s_spriteName = i_index.ToString();
                cs_SkillComponent8.f_value = f_value;
                cs_SkillComponent8.f_encryptionFloat = f_encryptionFloat;
                break;

            case 30009:
                Skill_Active_Invincible cs_SkillComponent9 = gameObject.AddComponent<Skill_Active_Invincible>();
                cs_SkillComponent9.s_spriteName = i_index.ToString();
                cs_SkillComponent9.f_value = f_value;
                cs_SkillComponent9.f_encryptionFloat = f_encryptionFloat;
                break;

            case 30010:
                Skill_Active_DetachLastBomb cs_SkillComponent10 = gameObject.AddComponent<Skill_Active_DetachLastBomb>();
                cs_SkillComponent10.s_spriteName = i_index.ToString();
                cs_SkillComponent10.f_value = f_value;
                cs_SkillComponent10.f_encryptionFloat = f_encryptionFloat;
                break;

            // An unknown skill number adds nothing and only logs.
            default:
                Debug.Log("Wrong Index");
                break;
        }
    }
}
