// Stand-in for NGUI: UITweener and TweenScale, TweenPosition, TweenAlpha, moving their property
// from `from` to `to` over `duration` seconds of scaled time after `delay`, while enabled.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }

	public static UITweener current;
	public Style style = Style.Once;
	public float delay = 0f;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	bool mStarted;
	float mWait;
	float mFactor;
	float mDir = 1f;

	public float tweenFactor
	{
		get { return mFactor; }
		set { mFactor = Mathf.Clamp01(value); }
	}

	void Update()
	{
		if (!enabled) return;
		float dt = Time.deltaTime;
		if (!mStarted)
		{
			// The first frame only starts the clock, as in NGUI.
			mStarted = true;
			mWait = delay;
			dt = 0f;
		}
		if (mWait > 0f)
		{
			mWait -= dt;
			if (mWait > 0f) return;
			dt = -mWait;
			mWait = 0f;
		}
		mFactor += (duration > 0f ? dt / duration : 1f) * mDir;
		bool done = false;
		if (style == Style.Loop)
		{
			if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor);
		}
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f) { mFactor = 2f - mFactor; mDir = -1f; }
			else if (mFactor < 0f) { mFactor = -mFactor; mDir = 1f; }
			mFactor = Mathf.Clamp01(mFactor);
		}
		else if ((mDir > 0f && mFactor >= 1f) || (mDir < 0f && mFactor <= 0f))
		{
			mFactor = Mathf.Clamp01(mFactor);
			done = true;
		}
		OnUpdate(mFactor);
		if (done)
		{
			enabled = false;
			UITweener prev = current;
			current = this;
			try { EventDelegate.Execute(onFinished); }
			finally { current = prev; }
		}
	}

	/// <summary>Sets the property for a factor from 0 (from) to 1 (to).</summary>
	protected abstract void OnUpdate(float factor);

	public void AddOnFinished(EventDelegate.Callback del) { EventDelegate.Add(onFinished, del); }

	public void AddOnFinished(EventDelegate del) { EventDelegate.Add(onFinished, del); }

	public void SetOnFinished(EventDelegate.Callback del) { EventDelegate.Set(onFinished, del); }

	public void SetOnFinished(EventDelegate del) { EventDelegate.Set(onFinished, del); }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float f) { transform.localScale = from * (1f - f) + to * f; }
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float f) { transform.localPosition = from * (1f - f) + to * f; }
}

/// <summary>Fades the widget or panel on its object (else the first widget below it).</summary>
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;
	UIRect mRect;

	protected override void OnUpdate(float f)
	{
		if (mRect == null)
		{
			mRect = GetComponent<UIRect>();
			if (mRect == null) mRect = FindBelow(transform);
			if (mRect == null) return;
		}
		mRect.alpha = from + (to - from) * f;
	}

	static UIRect FindBelow(Transform t)
	{
		foreach (Transform child in t)
		{
			UIRect r = child.GetComponent<UIRect>();
			if (r == null) r = FindBelow(child);
			if (r != null) return r;
		}
		return null;
	}
}
