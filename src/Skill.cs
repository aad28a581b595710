using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
///  Parent class of the active and passive skills.
/// </summary>

public class Skill : MonoBehaviour
{
    /// <summary>
    ///  Sprite of skill's Button.
    /// </summary>
    public string                s_spriteName;
    /// <summary>
    ///  Skill's value.
    /// </summary>
    public ObscuredFloat         f_value;
    /// <summary>
    ///  For CheatChecking.
    /// </summary>
    public ObscuredFloat         f_encryptionFloat;
    /// <summary>
    ///  Reload time of skill.
    /// </summary>
    public ObscuredFloat         f_reloadTime;
    /// <summary>
    ///  Reload timer of skill, when value equal to reloadTime, 
    /// 	Skill can be activated.
    /// </summary>
    public ObscuredFloat         f_reloadTimer;
    /// <summary>
    ///  Result of (reloadTimer / reloadTime).
    /// </summary>
    public ObscuredFloat         f_reloadPer = 1;
}
