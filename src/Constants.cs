/// <summary>
/// Holds compile-time identifiers and small enums that other code reads instead of raw strings and
/// numbers. GooglePlayIDs and GameCenterIDs each hold eighteen achievement ids and one leaderboard
/// id, one class for each game service. These are const values, so each use is copied into the
/// calling code at compile time. Several enums below take their values from Lib.Aud, Lib.Card.Info
/// and CJoystickType, so renumbering those sources also renumbers these enums.
/// </summary>
public static class GooglePlayIDs
{
    public const string achievement_mutant_conqueror = "YOUR_ACHIEVEMENT_ID_MUTANT_CONQUEROR";
    public const string achievement_oh_great_you = "YOUR_ACHIEVEMENT_ID_OH_GREAT_YOU";
    public const string achievement_top_of_score_chain = "YOUR_ACHIEVEMENT_ID_TOP_OF_SCORE_CHAIN";
    public const string achievement_again_and_again = "YOUR_ACHIEVEMENT_ID_AGAIN_AND_AGAIN";
    public const string achievement_really_familiar = "YOUR_ACHIEVEMENT_ID_REALLY_FAMILIAR";
    public const string achievement_monster_slayer = "YOUR_ACHIEVEMENT_ID_MONSTER_SLAYER";
    public const string achievement_game_owned = "YOUR_ACHIEVEMENT_ID_GAME_OWNED";
    public const string achievement_expert_wannabe = "YOUR_ACHIEVEMENT_ID_EXPERT_WANNABE";
    public const string achievement_strong_hearted = "YOUR_ACHIEVEMENT_ID_STRONG_HEARTED";
    public const string achievement_enough_normal = "YOUR_ACHIEVEMENT_ID_ENOUGH_NORMAL";
    public const string achievement_this_game_is_easy = "YOUR_ACHIEVEMENT_ID_THIS_GAME_IS_EASY";
    public const string achievement_merge_than_play = "YOUR_ACHIEVEMENT_ID_MERGE_THAN_PLAY";
    public const string achievement_are_you_human = "YOUR_ACHIEVEMENT_ID_ARE_YOU_HUMAN";
    public const string achievement_chief_collecter = "YOUR_ACHIEVEMENT_ID_CHIEF_COLLECTER";
    public const string achievement_monster_master = "YOUR_ACHIEVEMENT_ID_MONSTER_MASTER";
    public const string achievement_level_4_card = "YOUR_ACHIEVEMENT_ID_LEVEL_4_CARD";
    public const string achievement_mutant_killer = "YOUR_ACHIEVEMENT_ID_MUTANT_KILLER";
    public const string achievement_skill_laundary = "YOUR_ACHIEVEMENT_ID_SKILL_LAUNDARY";

    public const string leaderboard_score = "YOUR_LEADERBOARD_ID_SCORE";
}

/// <summary>
/// The Game Center set: eighteen achievement ids and one leaderboard id, all written as
/// reverse-domain strings.
/// </summary>
public static class GameCenterIDs
{
    public const string s_achievement_really_familiar = "com.prilalix.tailbomb.reallyFamiliar";
    public const string s_achievement_again_and_again = "com.prilalix.tailbomb.againAndAgain";
    public const string s_achievement_expert_wannabe = "com.prilalix.tailbomb.expertWannabe";
    public const string s_achievement_game_owned = "com.prilalix.tailbomb.gameOwned";
    public const string s_achievement_this_game_is_easy = "com.prilalix.tailbomb.thisGameIsEasy";
    public const string s_achievement_enough_normal = "com.prilalix.tailbomb.enoughNormal";
    public const string s_achievement_top_of_score_chain = "com.prilalix.tailbomb.topOfScoreChain";
    public const string s_achievement_are_you_human = "com.prilalix.tailbomb.areYouHuman";
    public const string s_achievement_oh_great_you = "com.prilalix.tailbomb.ohGreatYou";
    public const string s_achievement_highest_card = "com.prilalix.tailbomb.highestCard";
    public const string s_achievement_chief_collecter = "com.prilalix.tailbomb.chiefCollecter";
    public const string s_achievement_merge_than_play = "com.prilalix.tailbomb.mergeThanPlay";
    public const string s_achievement_skill_laundary = "com.prilalix.tailbomb.skillLaundary";
    public const string s_achievement_strong_hearted = "com.prilalix.tailbomb.strongHearted";
    public const string s_achievement_monster_slayer = "com.prilalix.tailbomb.monsterSlayer";
    public const string s_achievement_monster_master = "com.prilalix.tailbomb.monsterMaster";
    public const string s_achievement_mutant_killer = "com.prilalix.tailbomb.mutantKiller";
    public const string s_achievement_mutant_conqueror = "com.prilalix.tailbomb.mutantConqueror";

    public const string s_leaderboard_score = "com.prilalix.tailbomb.classicScore";
}


/// <summary>
/// Number holders named by PlayManager, MergeManager and OptionManager. Values join the ones the
/// rest of the game uses: clip numbers of Lib.Aud, the card level slot of Lib.Card.Info, the
/// NGUIPopUp_Info button index (0 No, 1 Yes) and TEXT_DATA text numbers.
/// </summary>
public static class CONSTANTS
{
    /// <summary>
    /// Gives callers a named three to compare against; NUMBER has no other member.
    /// </summary>
    public enum NUMBER { THREE = 3 }
    public enum BOOL { NO = 0, YES = 1 }
    /// <summary>
    /// CLICK2 takes whatever value Lib.Aud.i_cardShuffle holds, so it plays the card-shuffle clip
    /// and changes whenever that constant changes.
    /// </summary>
    public enum SFX_EXIST { CLICK2 = Lib.Aud.i_cardShuffle }
    /// <summary>
    /// Each member must match a TEXT_DATA entry by number, so renumbering one here without changing
    /// TEXT_DATA shows the wrong text. The numbers are not contiguous: 50002 and 50005 to 50007 are
    /// left out.
    /// </summary>
    public enum LANGUAGE { IS_IT_WORKABLE = 50000, CAN_WORK_LEVU3_CAN_NOT_ADD = 50001, AT_LEAST_REMAIN_ONE = 50003, GUIDE_MERGE_YAYA_CARD = 50004, GUIDE_WANT_MORE_INFO = 50008 }
    /// <summary>
    /// GRADE equals ECardInfo.Rank because both take Lib.Card.Info.Lvl, so either one indexes the
    /// level slot of a card's info array.
    /// </summary>
    public enum CARD { GRADE = (int)Lib.Card.Info.Lvl }
    /// <summary>
    /// Card levels one to four as plain values, so LEVU3 cast to int compares equal to a stored
    /// level of 3.
    /// </summary>
    public enum CARD_BASIC { LEVU1 = 1, LEVU2 = 2, LEVU3 = 3, LEVU4 = 4 }
    /// <summary>
    /// L_HAND is the ButtonMove setting, which has the value 0.
    /// </summary>
    public enum JOYSTICK { L_HAND = (int)CJoystickType.ButtonMove }
}

/// <summary>
/// Slots of Snake_Card.i_cardInfoArray.
/// </summary>
public enum ECardInfo { Rank = (int)Lib.Card.Info.Lvl }

/// <summary>
/// TEXT_DATA text numbers of the option and store labels; Blank means no text.
/// </summary>
public enum ECommonText { Blank = 0, B_On = 40601, B_Off = 40602, C_ButtonMove = 40603, C_JoystickMove = 40604, C_Rotate = 40605, C_Language = 40606, B_OkBuyCoin = 50022, B_PurchaseFailed = 50026 }

/// <summary>
/// Joystick setting (OptionManager.I_Joystick): 0 fixed bottom left, 1 fixed bottom right, 2 floating.
/// </summary>
public enum CJoystickType { ButtonMove = 0, JoystickMove = 1, Rotate = 2 }

/// <summary>
/// Slots of NGUIOption_Label.i_fontSizeArray, as NGUILabel_Localization uses them.
/// </summary>
public enum CLanguageFont { KoreanIndex = 0, VietnameseIndex = 1 }

/// <summary>
/// PlayManager.i_level values: 0 easy, 1 normal, 2 hard (the enemies name them Normal, Hard and
/// Professional).
/// </summary>
public static class LevelDifficulty
{
    /// <summary>
    /// These are plain ints, so they compare directly with PlayManager.i_level without a cast.
    /// </summary>
    public const int Normal = 0;
    public const int Hard = 1;
    public const int Professional = 2;
}

/// <summary>
/// Its two values, 0 and 1, equal LevelDifficulty.Normal and Hard, so either can stand for the
/// other after a cast.
/// </summary>
public enum GameLevel { LEVEL_EASY = 0, LEVEL_NORMAL = 1 }
