// Stand-in for NGUI: UIButton, UIEventTrigger, UIToggle and UISlider, driven by the OnClick/OnPress
// messages the player sends.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	void OnClick()
	{
		if (enabled) EventDelegate.Execute(onClick);
	}
}

/// <summary>Press-and-release trigger (the fire button): OnPress(true) runs onPress, OnPress(false) onRelease.</summary>
public class UIEventTrigger : MonoBehaviour
{
	public List<EventDelegate> onPress = new List<EventDelegate>();
	public List<EventDelegate> onRelease = new List<EventDelegate>();

	void OnPress(bool pressed)
	{
		if (enabled) EventDelegate.Execute(pressed ? onPress : onRelease);
	}
}

/// <summary>
/// A toggle; turning on one of a group (group != 0) turns off the others of that group under the
/// same root object. Before Start a set only stores the value; Start applies it (group, onChange once),
/// and from then on every change runs onChange.
/// </summary>
public class UIToggle : MonoBehaviour
{
	public int group;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	bool mValue;

	public bool value
	{
		get { return mValue; }
		set
		{
			if (mValue == value) return;
			mValue = value;
			if (!started) return;
			if (value && group != 0) TurnOffGroup();
			EventDelegate.Execute(onChange);
		}
	}

	void Start()
	{
		if (mValue && group != 0) TurnOffGroup();
		EventDelegate.Execute(onChange);
	}

	void OnClick()
	{
		if (!enabled) return;
		value = group != 0 || !mValue;
	}

	void TurnOffGroup()
	{
		foreach (UIToggle other in transform.root.GetComponentsInChildren<UIToggle>(true))
		{
			if (other != null && other != this && other.group == group) other.value = false;
		}
	}
}

/// <summary>A slider: value clamped to 0..1; onChange runs once at Start and then on every change.</summary>
public class UISlider : MonoBehaviour
{
	public List<EventDelegate> onChange = new List<EventDelegate>();
	float mValue;

	public float value
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (v == mValue) return;
			mValue = v;
			if (started) EventDelegate.Execute(onChange);
		}
	}

	void Start()
	{
		EventDelegate.Execute(onChange);
	}
}
