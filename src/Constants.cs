/// <summary>
/// Google Play Games achievement and leaderboard ids. Each value must match the id the game uses on
/// Google Play Games.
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
    /// <summary>
    /// This id pairs with s_achievement_highest_card in GameCenterIDs. The two lists name this
    /// achievement differently.
    /// </summary>
    public const string achievement_level_4_card = "YOUR_ACHIEVEMENT_ID_LEVEL_4_CARD";
    public const string achievement_mutant_killer = "YOUR_ACHIEVEMENT_ID_MUTANT_KILLER";
    public const string achievement_skill_laundary = "YOUR_ACHIEVEMENT_ID_SKILL_LAUNDARY";

    /// <summary>
    /// This id pairs with s_leaderboard_score in GameCenterIDs.
    /// </summary>
    public const string leaderboard_score = "YOUR_LEADERBOARD_ID_SCORE";
}

/// <summary>
/// Game Center achievement and leaderboard ids in reverse-domain form. Values must match the ids
/// registered with Game Center exactly, including letter case.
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

    /// <summary>
    /// The Game Center counterpart of leaderboard_score in GooglePlayIDs.
    /// </summary>
    public const string s_leaderboard_score = "com.prilalix.tailbomb.classicScore";
}
