/*
 * Sets up the player head from the card chosen in SelectManager. It applies the card's sprite and
 * color, then adds up to two skill components from the card's skill slots. Nothing happens when no
 * card is selected. V_AddSkill builds each skill by mapping a skill number to a component type and
 * copying the slot's value and f_encryptionFloat onto it.
 */
using UnityEngine;
using System.Collections;

public class Snake_InfoReader : MonoBehaviour
{
    IEnumerator Start()
    {
        if (SelectManager.cs_Card != null)
        {
            Snake_Card cs_Card = SelectManager.cs_Card;

            // 이미지, 색상 불러오기
            V_SetImage((int)cs_Card.i_cardInfoArray[2], (int)cs_Card.i_cardInfoArray[3]);

            // 스킬 불러오기
            if ((int)cs_Card.i_skillNoArray[0] != 0)
                V_AddSkill((int)cs_Card.i_skillNoArray[0], (float)cs_Card.f_skillValueArray[0], (float)cs_Card.f_encryptionFloatArray[0]);

            // The second skill is added one frame after the first.
            yield return 0;

            // As with the first slot, a skill number of 0 leaves the slot empty.
            if ((int)cs_Card.i_skillNoArray[1] != 0)
                V_AddSkill((int)cs_Card.i_skillNoArray[1], (float)cs_Card.f_skillValueArray[1], (float)cs_Card.f_encryptionFloatArray[1]);
        }
    }

    /// <summary>
    /// Picks the sprite whose name is the index as text; for example, index 12 looks up "12" in
    /// DataManager.S_PlayerImgArray. The head's color comes from the color index.
    /// </summary>
    private void V_SetImage(int i_spriteIndex, int i_colorIndex)
    {
        string s_ImageName = i_spriteIndex.ToString();
        Sprite s_playerImage = Util.Other.S_SpritePicker(DataManager.S_PlayerImgArray, s_ImageName);

        Color c_PlayerColor = Util.Player.C_PlayerColor(i_colorIndex);

        Snake_Body_Head cs_HeadInfo = GetComponent<Snake_Body_Head>();
        cs_HeadInfo.sr_Renderer.sprite = s_playerImage;
        cs_HeadInfo.sr_Renderer.color = c_PlayerColor;
        // c_OriginalColor is set along with the current color, so the head keeps the card color as
        // its base.
        cs_HeadInfo.c_OriginalColor = c_PlayerColor;
    }

    /// <summary>
    /// Skill numbers 30001 to 30010 each add one component to this GameObject. Each component gets
    /// the number as text for s_spriteName, plus the given value and f_encryptionFloat. Any other
    /// number only logs "Wrong Index" and adds nothing.
    /// </summary>
    private void V_AddSkill(int i_index, float f_value, float f_encryptionFloat)
    {
        switch (i_index)
        {
            case 30001:
                Skill_Active_Slow cs_Slow = gameObject.AddComponent<Skill_Active_Slow>();
                cs_Slow.s_spriteName = i_index.ToString();
                cs_Slow.f_value = f_value;
                cs_Slow.f_encryptionFloat = f_encryptionFloat;
                break;

            case 30002:
                Skill_Passive_ExtraJoint cs_ExtraJoint = gameObject.AddComponent<Skill_Passive_ExtraJoint>();
                cs_ExtraJoint.s_spriteName = i_index.ToString();
                cs_ExtraJoint.f_value = f_value;
                cs_ExtraJoint.f_encryptionFloat = f_encryptionFloat;
                break;

            case 30003:
                Skill_Passive_SeekingBomb cs_SeekingBomb = gameObject.AddComponent<Skill_Passive_SeekingBomb>();
                cs_SeekingBomb.s_spriteName = i_index.ToString();
                cs_SeekingBomb.f_value = f_value;
                cs_SeekingBomb.f_encryptionFloat = f_encryptionFloat;
                break;

            case 30004:
                Skill_Passive_Gravity cs_Gravity = gameObject.AddComponent<Skill_Passive_Gravity>();
                cs_Gravity.s_spriteName = i_index.ToString();
                cs_Gravity.f_value = f_value;
                cs_Gravity.f_encryptionFloat = f_encryptionFloat;
                break;

            case 30005:
                Skill_Passive_BigBomb cs_BigBomb = gameObject.AddComponent<Skill_Passive_BigBomb>();
                cs_BigBomb.s_spriteName = i_index.ToString();
                cs_BigBomb.f_value = f_value;
                cs_BigBomb.f_encryptionFloat = f_encryptionFloat;
                break;

            case 30006:
                Skill_Passive_Shield cs_Shield = gameObject.AddComponent<Skill_Passive_Shield>();
                cs_Shield.s_spriteName = i_index.ToString();
                cs_Shield.f_value = f_value;
                cs_Shield.f_encryptionFloat = f_encryptionFloat;
                break;

            case 30007:
                Skill_Active_Missile cs_Missile = gameObject.AddComponent<Skill_Active_Missile>();
                cs_Missile.s_spriteName = i_index.ToString();
                cs_Missile.f_value = f_value;
                cs_Missile.f_encryptionFloat = f_encryptionFloat;
                break;

            case 30008:
                Skill_Active_EMP cs_EMP = gameObject.AddComponent<Skill_Active_EMP>();
                cs_EMP.s_spriteName = i_index.ToString();
                cs_EMP.f_value = f_value;
                cs_EMP.f_encryptionFloat = f_encryptionFloat;
                break;

            case 30009:
                Skill_Active_Invincible cs_Invincible = gameObject.AddComponent<Skill_Active_Invincible>();
                cs_Invincible.s_spriteName = i_index.ToString();
                cs_Invincible.f_value = f_value;
                cs_Invincible.f_encryptionFloat = f_encryptionFloat;
                break;

            case 30010:
                Skill_Active_DetachLastBomb cs_DetachLastBomb = gameObject.AddComponent<Skill_Active_DetachLastBomb>();
                cs_DetachLastBomb.s_spriteName = i_index.ToString();
                cs_DetachLastBomb.f_value = f_value;
                cs_DetachLastBomb.f_encryptionFloat = f_encryptionFloat;
                break;

            default:
                Debug.Log("Wrong Index");
                break;
        }
    }
}
