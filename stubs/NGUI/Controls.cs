// Stand-in for NGUI: UIButton, UIEventTrigger, UIToggle and UISlider, driven by the OnClick/OnPress
// messages the player sends.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public static UIButton current;
	public List<EventDelegate> onClick = new List<EventDelegate>();
	public bool isEnabled = true;

	void OnClick()
	{
		if (current != null || !isEnabled || !enabled) return;
		current = this;
		try { EventDelegate.Execute(onClick); }
		finally { current = null; }
	}
}

/// <summary>Press-and-release trigger (the fire button): OnPress(true) runs onPress, OnPress(false) onRelease.</summary>
public class UIEventTrigger : MonoBehaviour
{
	public static UIEventTrigger current;
	public List<EventDelegate> onPress = new List<EventDelegate>();
	public List<EventDelegate> onRelease = new List<EventDelegate>();
	public List<EventDelegate> onClick = new List<EventDelegate>();

	void OnPress(bool pressed) { Run(pressed ? onPress : onRelease); }

	void OnClick() { Run(onClick); }

	void Run(List<EventDelegate> list)
	{
		if (current != null || !enabled) return;
		current = this;
		try { EventDelegate.Execute(list); }
		finally { current = null; }
	}
}

/// <summary>
/// A toggle; turning on one of a group (group != 0) turns off the others of that group under the
/// same root object. Before Start a set only stores the value; Start applies it (group, onChange once),
/// and from then on every change runs onChange.
/// </summary>
public class UIToggle : MonoBehaviour
{
	public static UIToggle current;
	public int group;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	bool mValue, mStarted;

	public bool value
	{
		get { return mValue; }
		set
		{
			if (mValue == value) return;
			mValue = value;
			if (!mStarted) return;
			if (value && group != 0) TurnOffGroup(RootOf(transform));
			Notify();
		}
	}

	void Start()
	{
		mStarted = true;
		if (mValue && group != 0) TurnOffGroup(RootOf(transform));
		Notify();
	}

	void OnClick()
	{
		if (!enabled) return;
		value = group != 0 || !mValue;
	}

	void Notify()
	{
		UIToggle prev = current;
		current = this;
		try { EventDelegate.Execute(onChange); }
		finally { current = prev; }
	}

	static Transform RootOf(Transform t)
	{
		while (t.parent != null) t = t.parent;
		return t;
	}

	void TurnOffGroup(Transform root)
	{
		List<UIToggle> peers = new List<UIToggle>();
		Collect(root, peers);
		foreach (UIToggle other in peers)
		{
			if (other != null && other != this && other.group == group) other.value = false;
		}
	}

	static void Collect(Transform t, List<UIToggle> peers)
	{
		UIToggle toggle = t.GetComponent<UIToggle>();
		if (toggle != null) peers.Add(toggle);
		foreach (Transform child in t) Collect(child, peers);
	}
}

/// <summary>A slider: value clamped to 0..1; onChange runs once at Start and then on every change.</summary>
public class UISlider : MonoBehaviour
{
	public static UISlider current;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	float mValue;
	bool mStarted;

	public float value
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (v == mValue) return;
			mValue = v;
			if (mStarted) Notify();
		}
	}

	void Start()
	{
		mStarted = true;
		Notify();
	}

	void Notify()
	{
		UISlider prev = current;
		current = this;
		try { EventDelegate.Execute(onChange); }
		finally { current = prev; }
	}
}
