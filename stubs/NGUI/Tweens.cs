// Stand-in for NGUI: UITweener and TweenScale, TweenPosition, TweenAlpha, moving their property
// from `from` to `to` over `duration` seconds of unscaled time after `delay`, while enabled.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, PingPong }

	public Style style = Style.Once;
	public float delay = 0f;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	bool mStarted;
	float mWait;
	float mFactor;
	float mDir = 1f;

	void Update()
	{
		// Frame time, not Time.deltaTime: NGUI tweens ignore timeScale, so they still run during a pause.
		float dt = Engine.FrameTime;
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
		if (style == Style.PingPong)
		{
			if (mFactor > 1f) { mFactor = 2f - mFactor; mDir = -1f; }
			else if (mFactor < 0f) { mFactor = -mFactor; mDir = 1f; }
			mFactor = Mathf.Clamp01(mFactor);
		}
		else if (mFactor >= 1f)
		{
			mFactor = Mathf.Clamp01(mFactor);
			done = true;
		}
		OnUpdate(mFactor);
		if (done)
		{
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}

	/// <summary>Sets the property for a factor from 0 (from) to 1 (to).</summary>
	protected abstract void OnUpdate(float factor);

	public void AddOnFinished(EventDelegate.Callback del) { EventDelegate.Add(onFinished, del); }

	public void SetOnFinished(EventDelegate.Callback del) { EventDelegate.Set(onFinished, del); }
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

/// <summary>Fades the widget or panel on its object (else the first active one below it).</summary>
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;
	UIRect mRect;

	protected override void OnUpdate(float f)
	{
		if (mRect == null) mRect = GetComponentInChildren<UIRect>();
		if (mRect != null) mRect.alpha = from + (to - from) * f;
	}
}
