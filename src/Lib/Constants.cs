using UnityEngine;

// Play Level Up Save [PlayerPrefs]
namespace Lib
{
	/// <summary>
	/// Keys for values kept in PlayerPrefs. Renaming a key strands whatever a device already saved
	/// under the old string, and reads then return the PlayerPrefs default.
	/// </summary>
	public class Pref
	{
		public const string s_appID 				= "AppID";							// string SAVE ID
		public const string s_firstPlay 			= "FirstPlay";						// string SAVE 플레이 처음
		public const string s_gameLevel				= "GameLevel";						// int    SAVE 게임 레벨
		public const string s_classicEasyBestScore 	= "ClassEasyBestScore";				// int    SAVE Classic 쉬움 최고 기록
		public const string s_classicNormalBestScore= "ClassNormBestScore";				// int    SAVE Classic 중간 최고 기록
		public const string s_classicHardBestScore 	= "ClassHardBestScore";				// int    SAVE Classic 어려움 최고 기록
		public const string s_lastRateUs 			= "LastRateUs";						// int    SAVE 마지막 평가 FIRST IS 2
		public const string s_nextGiftTime 			= "GiftDateTime";					// string SAVE
		public const string s_hasLoggedIn			= "LoggedIn";						// bool
		
		public const string s_music					= "Music";							// int 	  SAVE 음악 [0: off 1: on]
		public const string s_sfx					= "SoundEffect";					// int 	  SAVE 효과음
		public const string s_joystic				= "Joystick";						// int 	  SAVE 조이스틱 모드[1: 고정 2: 터치 3: 핸드폰기울임]
		public const string s_language				= "Language";						// string SAVE 언어
		
		public const string s_classicEasyCnt		= "ClassEasyCnt";					// int    SAVE Classic 쉬움 모드 플레이 회수
		public const string s_classicNormalCnt		= "ClassNormCnt";					// int    SAVE Classic 중간 모드 플레이 회순
		public const string s_classicHardCnt		= "ClassHardCnt";					// int    SAVE Classic 어려움 모드 플레이 회수
		public const string s_classicEasyTime		= "ClassEasyTime";					// string SAVE Classic 쉬움 모드 최고 기록시 시간 
		public const string s_classicNormalTime		= "ClassNormTime";					// string SAVE Classic 중간 모드 최고 기록시 시간
		public const string s_classicHardTime		= "ClassHardTime";					// string SAVE Classic 어려움 모드 최고 기록시 시간

		public const string s_classicNormalDestroyCnt= "ClassNormDestroyCnt";			// int    SAVE Classic 중간 모드 애들 파괴한 회수
		public const string s_classicMutDestroyCnt	= "ClassMutDestroyCnt";				// int    SAVE Classic 변형 모드 애들 파괴한 회수
		
		/// <summary>
		/// Card and merge counters cover levels 1 to 4 only. A new card level needs its own pair of
		/// keys here.
		/// </summary>
		public const string s_level1CardCnt			= "Lvl1CardCnt";					// int  SAVE level 1 카드 획득 수
		public const string s_level2CardCnt			= "Lvl2CardCnt";					// int  SAVE level 2 카드 획득 수
		public const string s_level3CardCnt			= "Lvl3CardCnt";					// int  SAVE level 3 카드 획득 수
		public const string s_level4CardCnt			= "Lvl4CardCnt";					// int  SAVE level 4 카드 획득 수
		public const string s_level1MergeCnt		= "Lvl1MergeCnt";					// int  SAVE level 1 합성 수
		public const string s_level2MergeCnt		= "Lvl2MergeCnt";					// int  SAVE level 2 합성 수
		public const string s_level3MergeCnt		= "Lvl3MergeCnt";					// int  SAVE level 3 합성 수
		public const string s_level4MergeCnt		= "Lvl4MergeCnt";					// int  SAVE level 4 합성 수
		/// <summary>
		/// Each merge success rate (100%, 50% and 20%) has its own counter. The last key counts
		/// only 20% merges that produced a level 3 card.
		/// </summary>
		public const string s_100PerMergeCnt		= "100PerMergeCnt";					// int  SAVE 성공 퍼센티지 100% 합성 수
		public const string s_50PerMergeCnt			= "50PerMergeCnt";					// int  SAVE 성공 퍼센티지 50%  합성 수
		public const string s_20PerMergeCnt			= "20PerMergeCnt";					// int  SAVE 성공 퍼센티지 20%  합성 수
		public const string s_20PerLevel3MergeCnt	= "20PercentLvl3MergeCnt";			// int  SAVE 합성 퍼센티지 20%에서 lv3를 얻은 횟수
		
		/// <summary>
		/// The key name pairs card level with pack size. For example, "FiveCardsOfLevel2Cnt" counts
		/// openings of the pack holding five level 2 cards.
		/// </summary>
		public const string s_1x1CardCnt			= "OneCardOfLevel1Cnt";				// int  SAVE 레벨 1 카드(1x1) 팩 개시 횟수
		public const string s_1x5CardCnt			= "FiveCardsOfLevel1Cnt";			// int  SAVE 레벨 1 카드(1x5) 팩 개시 횟수
		public const string s_2x1CardCnt			= "OneCardOfLevel2Cnt";				// int  SAVE 레벨 2 카드(1x1) 팩 개시 횟수
		public const string s_2x5CardCnt			= "FiveCardsOfLevel2Cnt";			// int  SAVE 레벨 2 카드(1x5) 팩 개시 횟수
	}
}

// Tags
namespace Lib
{
	/// <summary>
	/// Tag strings have to match tags defined in the Unity project. Comparing against a tag the
	/// project lacks raises an error at runtime.
	/// </summary>
	public class Tag
	{
		public const string s_player 			= "Player";		// Player
		public const string s_bomb				= "Bomb";		// Bomb
		public const string s_blast				= "Blast";		// Blast
		public const string s_enemy				= "Enemy";		// Enemy
		public const string s_enemyPawn			= "EnemyPawn";	// Enemy Pawns
		public const string s_bullet			= "Bullet";		// Enemy Bullet
		public const string s_item				= "Item";		// Pick Up Item
		public const string s_wall				= "Wall";		// Wall
	}
}

// Card Info Slots
namespace Lib
{
	public class Card
	{
		public enum Info { Lvl = 1 }	// Snake_Card.i_cardInfoArray level slot
	}
}

// Audio Files Names + Volume
namespace Lib
{
	/// <summary>
	/// Sound indices paired with their volumes. The indices run without gaps from 0 to 27, so
	/// inserting one shifts every later index.
	/// </summary>
	public class Aud
	{
		public const int 	i_blast 			= 0;
		public const int 	i_enemyDestroy 		= 1;
		public const int	i_item 				= 2;
		public const int	i_coin 				= 3;
		public const int 	i_invincible		= 4;
		public const int 	i_event 			= 5;
		public const int	i_missile			= 6;
		public const int 	i_shield			= 7;
		public const int	i_emp				= 8;
		public const int	i_slow				= 9;
		public const int	i_eventOpen			= 10;
		public const int	i_eventClose		= 11;
		public const int	i_button			= 12;
		public const int 	i_cardShuffle		= 13;	// 카드 뽑기
		public const int	i_cardWrapOff		= 14;	// 카드 포장 뜯기
		public const int	i_cardGet			= 15;	// 카드 획득
		public const int 	i_cardsGet			= 16;	// 카드 여러개 획득
		public const int 	i_mergeCardFlick	= 17;	// 합성 카드 슥 넘어가기
		public const int	i_mergeCardSlide	= 18;	// 합성 카드 [착]
		public const int 	i_mergeTremble		= 19;	// 합성 심볼들 떨기
		/// <summary>
		/// The three crack sounds get louder in step with their size: 0.80, 0.90 and 1.00.
		/// </summary>
		public const int 	i_mergeCrack00		= 20;	// 합성 심볼 쫙 [작은 소리]
		public const int 	i_mergeCrack01		= 21;	// 합성 심볼 쫙 [중간 소리]
		public const int 	i_mergeCrack02		= 22;	// 합성 심볼 쫙 [큰 소리]
		public const int 	i_mergeCardDrop		= 23;	// 결과 카드 드랍
		public const int 	i_mergeSuccess		= 24;	// 합성 성공
		public const int 	i_mergeDissolve		= 25;	// 합성 취소
		public const int 	i_mergeFail			= 26;	// 합성 실패 [합성 카드 산산조각]
		public const int 	i_playerDestroy		= 27;	// 플레이어 생명감소

		/// <summary>
		/// Background music names, written without a file extension.
		/// </summary>
		public const string s_arcadeFunk 		= "80_arcadeFunk"; 
		public const string s_carChase 			= "82_carChase";
		public const string s_fightMusic00 		= "83_fightMusic00";
		public const string s_fightMusic01 		= "84_fightMusic01";
		
		/// <summary>
		/// Volumes use Unity's 0 to 1 scale.
		/// </summary>
		public const float	f_bgm				= 0.3f;

		/// <summary>
		/// The blast has a volume range rather than a single value, from 0.75 up to 1.00.
		/// </summary>
		public const float 	f_blastMin 			= 0.75f;
		public const float 	f_blastMax 			= 1.00f;
		
		public const float 	f_enemyDestroy		= 0.5f;

		public const float 	f_item				= 0.5f;
		public const float 	f_coin				= 0.5f;
		public const float 	f_invincible		= 0.75f;
		
		public const float 	f_event 			= 0.75f;
		public const float 	f_missile			= 0.75f;
		public const float 	f_shield			= 0.75f;
		public const float 	f_emp				= 1.00f;
		public const float 	f_slow				= 0.75f;
		public const float	f_eventOpen			= 1.00f;
		public const float	f_eventClose		= 1.00f;

		public const float	f_button			= 0.5f;
		public const float 	f_cardShuffle		= 1.00f;
		public const float 	f_cardWrapOff		= 1.00f;
		public const float 	f_cardGet			= 1.00f;
		public const float 	f_cardsGet			= 0.75f;
		public const float 	f_mergeCardFlick	= 0.50f;
		public const float 	f_mergeCardSlide	= 0.75f;
		public const float 	f_mergeTremble		= 1.00f;
		public const float 	f_mergeCrack00		= 0.80f;
		public const float 	f_mergeCrack01		= 0.90f;
		public const float 	f_mergeCrack02		= 1.00f;
		public const float 	f_mergeCardDrop		= 1.00f;
		public const float 	f_mergeSuccess		= 1.00f;
		public const float 	f_mergeDissolve		= 1.00f;
		public const float 	f_mergeFail			= 1.00f;
		public const float 	f_playerDestroy		= 1.00f;

		/// <summary>
		/// This is not a volume, though it sits among them.
		/// </summary>
		public const float	f_blastDelay		= 0.05f;
	}
}

// Folder Directories
namespace Lib
{
	/// <summary>
	/// Paths are relative to a Resources folder and have no extension, as Resources.Load expects.
	/// Resources.Load returns null for a path that matches nothing, so renaming a prefab means
	/// updating it here.
	/// </summary>
	public class Dir
	{
		public const string s_cardData			= "Data/CARD_DATA";						// Data 카드 정보
		public const string s_skillData			= "Data/SKILL_DATA";					// Data 스킬 정보
		public const string s_textData			= "Data/TEXT_DATA";						// Data 텍스트 정보
		public const string s_questData			= "Data/QUEST_DATA";					// Data 퀘스트 정보

		/// <summary>
		/// Player prefabs are grouped by folder, with player particles under Particles and enemies
		/// and their projectiles under Enemies.
		/// </summary>
		public const string s_player			= "Prefabs/Player/player2D";				// Play Player
		public const string s_playerBomb		= "Prefabs/Player/playerBomb2D";			// Play Player Bomb
		public const string s_playerProjectile	= "Prefabs/Player/playerProjectile2D";		// Play Player Projectile
		public const string s_playerEMP			= "Prefabs/Player/playerEMP2D";				// Play Player EMP
		public const string s_playerShield		= "Prefabs/Player/playerShield2D";			// Play Player Shield

		public const string s_playerBlast		= "Prefabs/Particles/playerBlast2D";		// Play Player Blast
		public const string s_playerDestroy 	= "Prefabs/Particles/player2D_Destroy";		// Player Destroy Particle
		public const string s_enemy				= "Prefabs/Enemies/Enemies";				// Play Enemies
		public const string s_bullet			= "Prefabs/Enemies/Projectiles/enemyProjectile2D_00_bullet";		// Play Bullet
		public const string s_missile			= "Prefabs/Enemies/Projectiles/enemyProjectile2D_01_missile";		// Play Missile
		public const string s_rockWormTail		= "Prefabs/Enemies/Pawns/enemy2D_rockWormTail";		// RockWormTail
		public const string s_carrierPawn		= "Prefabs/Enemies/Pawns/enemy2D_carrierPawn";		// CarrierPawn
		public const string s_enemyDestroy 		= "Prefabs/Particles/enemy2D_Destroy";		// Enemy Destroy Particle
		public const string s_event				= "Prefabs/Events";							// Event
		public const string s_coin				= "Prefabs/Items/Coins";					// Coin
		public const string s_item				= "Prefabs/Items/Items";					// Items
		public const string s_cleaner			= "Prefabs/Other/cleaner2D";				// Play Cleaner
		public const string s_trail				= "Prefabs/Other/trail2D";					// Play Trail

		public const string s_audio				= "AudioClips/Sounds";						// Audio Source
		public const string s_bgm				= "AudioClips/BGM";							// Audio BGM Player

		/// <summary>
		/// Each font group has its own dynamic font. Any language not listed here uses s_otherFont.
		/// </summary>
		public const string s_koreanFont		= "Fonts/BMDOHYEON_ttf";					// Korean Dynamic Font
		public const string s_englishFont		= "Fonts/gomarice_rocks";					// English Dynamic Font
		public const string s_vietnameseFont	= "Fonts/aachenb";							// Vietnamese Dynamic Font
		public const string s_otherFont			= "Fonts/LeagueGothic-Regular";				// Other Dynamic Font
		
		public const string s_NGUIJoystick		= "Prefabs/NGUI/joystick_Widget";			// NGUI Joystick
		
		/// <summary>
		/// The card and card pack prefabs are shared. CreateNGUI gives them different scales and
		/// components depending on where they are used.
		/// </summary>
		public const string s_NGUICard			= "Prefabs/NGUI/card_Container";			// NGUI Card
		public const string s_NGUICardPack		= "Prefabs/NGUI/cardPack_Container";		// NGUI CardPack
		public const string s_NGUIProductPack	= "Prefabs/NGUI/productPack_Container";			// NGUI Store Product Pack
		public const string s_NGUIIndicator		= "Prefabs/NGUI/indicator_Container";		// NGUI Indicator
		public const string s_NGUIQuest			= "Prefabs/NGUI/quest_Container";		// NGUI Quest
		public const string s_NGUISingleCardEffect = "Prefabs/NGUI/effect_SingleCardPack";	// NGUI Single Card Effect
		public const string s_NGUIMultipleCardEffect= "Prefabs/NGUI/effect_MultipleCardPack";// NGUI Multiple Card Effect
		public const string s_NGUIMergeCardEffect = "Prefabs/NGUI/effect_MergeCard";		// NGUI Merge Card Effect
		
		public const string s_NGUIGuide			= "Prefabs/NGUI/popUp_Guide";				// NGUI Guide PopUp
		public const string s_NGUIPause			= "Prefabs/NGUI/popUp_Pause";				// NGUI Pause PopUp
		public const string s_NGUIGameOver		= "Prefabs/NGUI/popUp_GameOver";			// NGUI Game Over PopUp
		public const string s_NGUIDescription	= "Prefabs/NGUI/popUp_Description";			// NGUI Description PopUp
		public const string s_NGUIInfoPopUp		= "Prefabs/NGUI/popUp_Info";				// NGUI Info PopUp
		public const string s_NGUITutorialPopUp	= "Prefabs/NGUI/popUp_Tutorial";			// NGUI Tutorial PopUp
		public const string s_NGUICardInfoPopUp = "Prefabs/NGUI/popUp_CardInfo";			// NGUI Card Info PopUp
		public const string s_NGUICardPackPopUp = "Prefabs/NGUI/popUp_CardPack";			// NGUI CardPack PopUp
		public const string s_NGUIProductPopUp	= "Prefabs/NGUI/popUp_ProductPack";			// NGUI Product Pack PopUp
		public const string s_NGUIRewardPopUp	= "Prefabs/NGUI/popUp_Reward";				// NGUI Reward PopUp
		public const string s_NGUISceneLoad		= "Prefabs/NGUI/sceneLoad_Widget";			// NGUI Scene Load

		public const string s_playerSprites		= "Sprites/Heroes/playerAtlas";			// Player Standard Mode Sprite Atlas
		public const string s_objectAtlas		= "Sprites/Objects/objectAtlas";		// Object Standard Mode Sprite Atlas
	}
}

// Game Center
namespace Lib
{
	public class GameCenter
	{
		public const string s_appID			= "YOUR_APP_STORE_APP_ID";		// iOS App ID
	}
}

// Google Play
namespace Lib
{
	public class GooglePlay
	{
		public const string s_appID			= "YOUR_GOOGLE_PLAY_APP_ID";		// Google App ID
	}
}

// Strings
namespace Lib
{
	public class Str
	{
		public const string s_version		= "v 1.00.03";	// Version
		public const string s_contactMail	= "prilalix@gmail.com";	// Contact Email
		public const string s_facebook		= "https://www.facebook.com/prilalix";	// Facebook Link
	}
}
