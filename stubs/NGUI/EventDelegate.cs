// Stand-in for NGUI: EventDelegate, the callback lists that buttons, toggles, sliders and tweens run.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// A call kept in a list. A call on a MonoBehaviour keeps its target and method name, so a copied
/// object's delegates can point at the copy; a call whose target was destroyed is skipped.
/// </summary>
[Serializable]
public class EventDelegate
{
	public delegate void Callback();

	public MonoBehaviour target;
	public string methodName;
	MethodInfo mMethod;
	Callback mCallback;

	public EventDelegate(Callback call)
	{
		mCallback = call;
		MonoBehaviour mb = call == null ? null : call.Target as MonoBehaviour;
		if ((object)mb != null)
		{
			target = mb;
			methodName = call.Method.Name;
			mMethod = call.Method;
		}
	}

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		this.target = target;
		this.methodName = methodName;
	}

	public void Execute()
	{
		if ((object)target == null)
		{
			if (mCallback != null) mCallback();
			return;
		}
		if (target == null) return;
		if (mMethod == null || !mMethod.DeclaringType.IsAssignableFrom(target.GetType()))
		{
			mMethod = null;
			for (Type t = target.GetType(); t != null && mMethod == null; t = t.BaseType)
			{
				mMethod = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			}
			if (mMethod == null) throw new MissingMethodException(target.GetType().Name, methodName);
		}
		try { mMethod.Invoke(target, null); }
		catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate del in list.ToArray())
		{
			if (del != null) del.Execute();
		}
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		return Add(list, new EventDelegate(callback));
	}

	public static EventDelegate Add(List<EventDelegate> list, EventDelegate del)
	{
		list.Add(del);
		return del;
	}

	public static EventDelegate Set(List<EventDelegate> list, Callback callback)
	{
		return Set(list, new EventDelegate(callback));
	}

	public static EventDelegate Set(List<EventDelegate> list, EventDelegate del)
	{
		list.Clear();
		list.Add(del);
		return del;
	}
}
