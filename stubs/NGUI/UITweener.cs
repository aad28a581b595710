// Stand-in for NGUI's tweens (NGUI not available here): UITweener, TweenAlpha/Scale/Position/Rotation/Width/Height and UIPlayTween.
using System.Collections.Generic;
using UnityEngine;

// Moves a value linearly from 'from' (factor 0) to 'to' (factor 1) over duration seconds of game
// time, after delay seconds, in Update while enabled. At either end it stops, disables itself and
// runs onFinished.
public abstract class UITweener : MonoBehaviour
{
	public float delay;
	public float duration = 1f;
	public int tweenGroup;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	bool mStarted;
	float mStartTime;
	float mFactor;
	float mDirection = 1f;

	public void Play(bool forward)
	{
		mDirection = forward ? 1f : -1f;
		if (!enabled) { enabled = true; mStarted = false; }
		Update();
	}

	public void PlayForward() { Play(true); }

	public void PlayReverse() { Play(false); }

	// Back to the start of the current direction (from when forward, to when reverse).
	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = mDirection < 0f ? 1f : 0f;
		OnUpdate(mFactor);
	}

	void OnDisable() { mStarted = false; }

	void Update()
	{
		float delta = Time.deltaTime;
		if (!mStarted) { delta = 0f; mStarted = true; mStartTime = Time.time + delay; }
		if (Time.time < mStartTime) return;
		mFactor += duration > 0f ? mDirection * delta / duration : mDirection;
		if (duration > 0f && mFactor >= 0f && mFactor <= 1f) { OnUpdate(mFactor); return; }
		mFactor = Mathf.Clamp01(mFactor);
		OnUpdate(mFactor);
		enabled = false;
		EventDelegate.Execute(onFinished);
	}

	protected abstract void OnUpdate(float factor);
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float f) { GetComponent<UIWidget>().alpha = Mathf.Lerp(from, to, f); }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float f) { transform.localScale = Vector3.Lerp(from, to, f); }
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float f) { transform.localPosition = Vector3.Lerp(from, to, f); }
}

public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float f) { transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, f)); }
}

public class TweenWidth : UITweener
{
	public int from = 100;
	public int to = 100;

	protected override void OnUpdate(float f) { GetComponent<UIWidget>().width = Mathf.RoundToInt(Mathf.Lerp(from, to, f)); }
}

public class TweenHeight : UITweener
{
	public int from = 100;
	public int to = 100;

	protected override void OnUpdate(float f) { GetComponent<UIWidget>().height = Mathf.RoundToInt(Mathf.Lerp(from, to, f)); }
}

// Plays the tweens of tweenGroup on this object, and on its children when includeChildren.
public class UIPlayTween : MonoBehaviour
{
	public int tweenGroup;
	public bool includeChildren;

	public void Play(bool forward)
	{
		UITweener[] tweens = includeChildren ? GetComponentsInChildren<UITweener>() : gameObject.GetComponents<UITweener>();
		foreach (UITweener tw in tweens)
			if (tw.tweenGroup == tweenGroup) tw.Play(forward);
	}
}
