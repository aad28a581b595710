// Stand-in for Unity's coroutine types and yield instructions (engine not available here).
using System;
using System.Collections;

namespace UnityEngine
{
	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal Coroutine waiter;		// a coroutine that yielded this one
		internal bool done;
		internal object wait;			// what the routine yielded last
		internal int frame, tick;		// when it yielded
		internal double until;			// WaitForSeconds end, game time
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForFixedUpdate { }
	public sealed class WaitForEndOfFrame { }

	public abstract class CustomYieldInstruction
	{
		public abstract bool keepWaiting { get; }
	}
	public sealed class WaitUntil : CustomYieldInstruction
	{
		readonly Func<bool> f;
		public WaitUntil(Func<bool> predicate) { f = predicate; }
		public override bool keepWaiting { get { return !f(); } }
	}
	public sealed class WaitWhile : CustomYieldInstruction
	{
		readonly Func<bool> f;
		public WaitWhile(Func<bool> predicate) { f = predicate; }
		public override bool keepWaiting { get { return f(); } }
	}

	public class AsyncOperation
	{
		internal int sceneIndex;
		public bool allowSceneActivation = true;
		public float progress { get; internal set; }
	}
}
