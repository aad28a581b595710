/*
 * Spawns gameplay objects and starts their behaviour in one call. Events, player projectiles and
 * cleaners are created with Object.Instantiate from a prefab the caller passes, while enemy
 * projectiles, destroy particles, bombs and blasts come from PlayManager.Instance.cs_PoolManager,
 * which must exist before those methods run. Projectiles get a pooled trail attached, and bombs
 * and blasts start their coroutine on the pooled object itself.
 */
using UnityEngine;

namespace Util
{
	public static class CreateObject
	{
		// Event
		public static Event_General CS_Event(GameObject go_Event, Pillar_Control cs_Pillar)
		{
			GameObject 			go_EventObject	= (GameObject)Object.Instantiate(go_Event, cs_Pillar.transform.position, Quaternion.identity);
			Event_General 		cs_Event		= go_EventObject.GetComponent<Event_General>();
			cs_Event.cs_Pillar 		= cs_Pillar;
			// The pillar link and active flag are set after Instantiate, so the event's Awake runs
			// without them.
			cs_Event.b_isActive   	= true;
			return cs_Event;
		}

		// Enemy Projectile
		public static Enemy_Projectile CS_EnemyProjectile(bool b_isMissile, Vector2 v2_Pos, Quaternion q_Rot)
		{
			// Projectile
			Enemy_Projectile 	cs_Projectile		= PlayManager.Instance.cs_PoolManager.CS_PooledProjectile(b_isMissile, v2_Pos, q_Rot);
			
			// Trail
			if(b_isMissile)
			{	PlayManager.Instance.cs_PoolManager.CS_PooledTrail(v2_Pos).V_Trail(cs_Projectile.gameObject, 2f);	}
			else
			{	PlayManager.Instance.cs_PoolManager.CS_PooledTrail(v2_Pos).V_Trail(cs_Projectile.gameObject, 1f);	}
			return cs_Projectile;
		}
		
		// Destroy
		public static Enemy_Destroy CS_EnemyDestroy(Vector2 v2_Pos, float f_scale)
		{
			Enemy_Destroy		cs_EnemyDestroy	= PlayManager.Instance.cs_PoolManager.CS_PooledDestroy(v2_Pos, f_scale);
			// The pool receives the raw scale while V_Destroy gets it clamped to at least 1: a
			// scale of 0.5 becomes 1, and 2.5 stays 2.5.
			cs_EnemyDestroy.V_Destroy(Mathf.Clamp(f_scale, 1f , float.PositiveInfinity));
			return cs_EnemyDestroy;
		}

		// Snake Player Projectile
		public static Snake_Projectile CS_PlayerProjectile(GameObject go_Object, Vector2 v2_Pos, Quaternion q_Rot)
		{
			// Projectile + Trail
			GameObject 			go_Projectile 	= (GameObject) Object.Instantiate(go_Object, v2_Pos, q_Rot);
			// Player shots are instantiated rather than pooled, yet still draw a pooled trail with
			// a value of 0.75.
			PlayManager.Instance.cs_PoolManager.CS_PooledTrail(v2_Pos).V_Trail(go_Projectile, 0.75f);
			
			Snake_Projectile 	cs_Projectile 	= go_Projectile.GetComponent<Snake_Projectile>();
			return cs_Projectile;
		}

		// Snake Bomb
		public static Snake_Bomb CS_Bomb(Vector2 v2_Pos, float f_minSpeed, float f_maxSpeed, float f_blastRadius)
		{
			// Instantiate From PoolManager
			Snake_Bomb		cs_Bomb			= PlayManager.Instance.cs_PoolManager.CS_PooledBomb(v2_Pos, f_blastRadius);
			
			// Launch Bomb
			cs_Bomb.StartCoroutine(cs_Bomb.IE_Detach(f_minSpeed, f_maxSpeed));
			return cs_Bomb;
		}

		// Snake Bomb On Timer
		public static Snake_Bomb CS_TimeBomb(Vector2 v2_Pos, float f_minSpeed, float f_maxSpeed, float f_blastTimer, float f_blastRadius)
		{
			// Instantiate From PoolManager
			Snake_Bomb		cs_Bomb			= PlayManager.Instance.cs_PoolManager.CS_PooledBomb(v2_Pos, f_blastRadius);
			
			// Launch Bomb
			cs_Bomb.StartCoroutine(cs_Bomb.IE_Detach(f_minSpeed, f_maxSpeed, f_blastTimer));
			return cs_Bomb;
		}
		
		// Snake Blast
		public static Snake_Blast CS_Blast(Vector2 v2_Pos, float f_blastRadius)
		{
			Snake_Blast		cs_Blast			= PlayManager.Instance.cs_PoolManager.CS_PooledExplosion(v2_Pos);
			// The pool call takes only the position; the radius goes to IE_Blast instead.
			cs_Blast.StartCoroutine(cs_Blast.IE_Blast(f_blastRadius));
			return cs_Blast;
		}

		// Snake Cleaner
		public static Obj_Cleaner CS_Cleaner(GameObject go_Cleaner, GameObject go_Parent, float f_radius, float f_onTime)
		{
			GameObject 		go_Cleaning	= (GameObject) Object.Instantiate(go_Cleaner, go_Parent.transform.position, Quaternion.identity);
			// Parenting after Instantiate keeps the world position just set, so the cleaner starts
			// on the parent and then moves with it.
			go_Cleaning.transform.parent= go_Parent.transform;
			
			Obj_Cleaner 	cs_Cleaner 	= go_Cleaning.GetComponent<Obj_Cleaner>();
			cs_Cleaner.f_maxRadius		= f_radius;
			cs_Cleaner.f_onTime			= f_onTime;
			return cs_Cleaner;
		}
	}
}
