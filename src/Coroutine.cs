/*
 * Holds shared, pre-built yield instructions that coroutines can reuse, plus waits that stop
 * counting while the game is paused.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class Coroutine
{
	public static WaitForFixedUpdate FixedUpdate = new WaitForFixedUpdate();
	
	public static WaitForSeconds TenthASecond = new WaitForSeconds(0.1f);
	public static WaitForSeconds QuarterSecond = new WaitForSeconds(0.25f);
	public static WaitForSeconds HalfSecond = new WaitForSeconds(0.5f);
	public static WaitForSeconds OneSecond = new WaitForSeconds(1f);
	public static WaitForSeconds ThreeSeconds = new WaitForSeconds(3f);
	public static WaitForSeconds FiveSeconds = new WaitForSeconds(5f);
	public static WaitWhile WaitPause = new WaitWhile(() => PlayManager.b_isPause);

	/// <summary>
	/// Subtracts each frame's deltaTime, then waits out any pause, so paused time is never counted.
	/// A 1 second wait with a 3 second pause in the middle ends after about 1 second of unpaused
	/// play.
	/// </summary>
	public static IEnumerator WaitForSecondsInPlay(float time)
	{
		while(time > 0)
		{
			time -= Time.deltaTime;
			yield return WaitPause;
		}
	}
	
	public static IEnumerator WaitForSecondsInPlay(float minTime, float maxTime)
	{
		// The duration is drawn once, with both bounds inclusive for floats, and is then counted
		// down the same way.
		float time = UnityEngine.Random.Range(minTime, maxTime);
		
		while(time > 0)
		{
			time -= Time.deltaTime;
			yield return WaitPause;
		}
	}
}
