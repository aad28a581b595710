/*
 * Groups compile-time constants in the Lib namespace: gameplay balance values in Bal, scene
 * indices in Scn and physics layer masks in Layer. Nothing here holds state or runs code, so each
 * value is read directly wherever it is referenced.
 */
using CodeStage.AntiCheat.ObscuredTypes;

namespace Lib
{
	public class Bal
	{
		//JOYSTICK
		/// <summary>
		///This is the max distance that the joystick can go.
		/// </summary>
		public const float f_joystickMaxDistance = 70f;
		/// <summary>
		/// This is the speed that the snake goes when the joystick is set to the REALLY_SLOW.
		/// </summary>
		public const float f_joystickSensitivity = 0.15f;
		/// <summary>
		/// This is the increment that the joystick Recoils. 
		/// </summary>
		public const float f_joystickRecoilSpeed = 0.5f;
		
		//SNAKE
		public const float f_touchSpeed = 10.5f; //기본 speed에 대한 변수, field로 안넣어도 된다
		public const float f_touchMaxSpeedDistance = 5f;
		public const float f_InfoTouchTime = 0.5f;
		public const int i_headTailDistance = 7;
		public const int i_jointTailDistance = 5;
		public const float f_jointRegenerateTime = 1.5f;
		
		//ENEMY
		public const float f_bombDamage = 10f;
		public const float f_blastDamage = 15f;
		public const float f_enemyFadeSpeed = 1f;
		
		public const float f_apacheReloadTime = 6f;
		
		public const float f_carrierPawnCnt = 8f;
		public const float f_carrierPawnFirstCnt = 2f;
		public const float f_carrierPawnRegenerateTime = 3f;
		
		public const float f_valkyrieBulletsCnt = 10f;
		public const float f_valkyrieReloadTime = 7.5f;
		public const float f_valkyrieDistance = 50f;
		
		public const float f_rockWormTailCnt = 10f;
		public const float f_rockWormTailRegenerateTime = 5f;
		
		public const float f_wraithReloadTime = 5f;
		
		public const float f_hardWraithTime = 340f;
		public const float f_hardWraithMissilesCnt = 3f;
		public const float f_hardApacheTime = 220f;
		public const float f_hardApacheReloadTime = 6f;
		public const float f_hardApacheBulletsCnt = 3f;
		public const float f_hardBlackEagleTime = 300f;
		public const float f_hardTomcatTime = 260f;
		
		public const float f_hardRockWormTime = 120f;
		public const float f_hardRockWormReloadTime = 10f;
		public const float f_hardRockWormDistance = 25f;
		public const float f_hardValkyrieTime = 150f;
		public const float f_hardValkyrieReloadTime = 10f;
		public const float f_hardCarrierTime = 180f;
		public const float f_hardCarrierReloadTime = 5f;
		public const float f_hardCarrierDistance = 20f;
		
		/// <summary>
		/// Per-difficulty factors for each enemy and for projectiles. Every hard value is 1, and no
		/// easy value exceeds its normal counterpart: Tomcat, for example, is 0.7 on easy, 0.8 on
		/// normal and 1 on hard.
		/// </summary>
		public const float f_easyTomcat = 0.7f;
		public const float f_easyBlackEagle = 0.75f;
		public const float f_easyApache = 0.75f;
		public const float f_easyRockWorm = 1f;
		public const float f_easyWraith = 0.75f;
		public const float f_easyValkyrie = 0.75f;
		public const float f_easyCarrier = 1f;
		public const float f_easyCarrierPawn = 0.75f;
		public const float f_easyProjectile = 0.7f;
		
		public const float f_normalTomcat = 0.8f;
		public const float f_normalBlackEagle = 0.85f;
		public const float f_normalApache = 0.85f;
		public const float f_normalRockWorm = 1f;
		public const float f_normalWraith = 0.85f;
		public const float f_normalValkyrie = 0.85f;
		public const float f_normalCarrier = 1f;
		public const float f_normalCarrierPawn = 0.85f;
		public const float f_normalProjectile = 0.8f;
		
		public const float f_hardTomcat = 1f;
		public const float f_hardBlackEagle = 1f;
		public const float f_hardApache = 1f;
		public const float f_hardRockWorm = 1f;
		public const float f_hardWraith = 1f;
		public const float f_hardValkyrie = 1f;
		public const float f_hardCarrier = 1f;
		public const float f_hardCarrierPawn = 1f;
		public const float f_hardProjectile = 1f;
		
		//ITEM
		public const float f_itemEnableTime = 5f;
		public const float f_itemFadeSpeed = 1f;
		
		public const int i_addTailAmount = 5;
		public const int i_bigBombAmount = 10;
		public const int i_coinAmount = 3;
		public const int i_coinsAmount = 9;
		public const float f_gravityIncreaseRate = 10f;
		public const float f_slowDrag = 2f;
		public const float f_slowSpeed = 0.1f;
		public const float f_slowCool = 10f;
		public const float f_invincibleCool = 13f;
		public const float f_seekerMaxDistance = 15f;
		public const float f_detachCool = 3f;
		public const float f_empOnTime = 0.75f;
		public const float f_empRadius = 2f;
		public const float f_eventCoolTime = 20f;
		public const float f_eventOnTime = 30f;
		public const float f_eventActivationTime = 3f;
		public const float f_eventDeactivationTime = 2f;
		public const float f_nuclearBombCnt = 100f;
		public const float f_invincibleTime = 11f;
		public const float f_bombGuardCnt = 30f;
		public const float f_bombGuardTime = 8f;

		//DATA_MANAGER
		public const int i_maxSavedCard = 200;
		public const int i_hardLevelLimit = 3000;
		public const int i_freeCoinTime = 8;
		public const int i_freeCoinAmount = 100; //시간당 코인
	}
	
	/// <summary>
	/// Scene indices passed to the scene loader, running from 0 to 8 without gaps. CardManager
	/// passes i_00Title (1) when leaving the scene and i_05Store (6) to open the store.
	/// </summary>
	public class Scn
	{
		public const int i_00Logo = 0;
		public const int i_00Title = 1;
		public const int i_01Select = 2;
		public const int i_02Play = 3;
		public const int i_03Card = 4;
		public const int i_04Merge = 5;
		public const int i_05Store = 6;
		public const int i_06Option = 7;
		public const int i_07Achievements = 8;
	}
	
	/// <summary>
	/// Bitmasks, each holding the single bit of its Unity layer number, so they combine with | into
	/// a mask covering several layers: i_enemyLayer | i_wallLayer is 1024 + 8192 = 9216. Layers 12,
	/// 15 to 17, 21 and 22 have no constant here.
	/// </summary>
	public class Layer
	{
		public const int i_uiLayer = 1 << 5;
		public const int i_mainPlayerLayer = 1 << 8;
		public const int i_subPlayerLayer = 1 << 9;
		public const int i_enemyLayer = 1 << 10;
		public const int i_itemLayer = 1 << 11;
		public const int i_wallLayer = 1 << 13;
		public const int i_switchLayer = 1 << 14;
		public const int i_bombLayer = 1 << 18;
		public const int i_blastLayer = 1 << 19;
		public const int i_bulletLayer = 1 << 20;
		public const int i_otherLayer = 1 << 23;
	}
}
