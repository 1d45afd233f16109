// Stand-in for the Unity engine: legacy Animation. Clips have a length and events; playing a clip advances its time
// each frame (scaled time) and sends each event's function as a message to the animation's object when passed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2 }

	public sealed class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public sealed class AnimationClip : Object
	{
		public float length { get; set; }
		public List<AnimationEvent> events = new List<AnimationEvent>();
		public AnimationClip() { }
		public AnimationClip(string name, float length) { this.name = name; this.length = length; }
		public void AddEvent(AnimationEvent e) { events.Add(e); events.Sort((a, b) => a.time.CompareTo(b.time)); }
	}

	// Copied with its Animation by Instantiate; the play state is not, so a copy starts stopped.
	[Serializable]
	public sealed class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float speed = 1;
		[NonSerialized] public float time;
		[NonSerialized] public bool enabled;
		public float length => clip.length;
	}

	// Set up: AddClip(clip, name) for each clip (or only `clip` for the default one), events with clip.AddEvent.
	public sealed class Animation : Behaviour
	{
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		List<AnimationState> states = new List<AnimationState>();

		AnimationState State(string name)
		{
			AnimationState s = states.Find(x => x.name == name);
			if (s == null && clip != null && clip.name == name) { AddClip(clip, name); s = states[^1]; }
			return s;
		}

		public AnimationState this[string name] => State(name);
		public AnimationClip GetClip(string name) => State(name)?.clip;
		public void AddClip(AnimationClip c, string name)
		{
			states.RemoveAll(x => x.name == name);
			if (c.name != name) { c = (AnimationClip)Instantiate(c); c.name = name; }
			states.Add(new AnimationState { name = name, clip = c });
		}

		public bool IsPlaying(string name) => State(name)?.enabled == true;

		public bool Play() => clip != null && Play(clip.name);
		public bool Play(string name)
		{
			AnimationState s = State(name);
			if (s == null) return false;
			foreach (AnimationState o in states) if (o != s) o.enabled = false;
			if (!s.enabled) { s.enabled = true; s.time = 0; }
			return true;
		}
		public void CrossFade(string name, float fadeLength = 0.3f) => Play(name);
		public void Stop() { foreach (AnimationState s in states) { s.enabled = false; s.time = 0; } }

		internal override void EngineAwake() { if (playAutomatically && clip != null) Play(clip.name); }

		internal void Step(float dt)
		{
			foreach (AnimationState s in states.ToArray())
			{
				if (!s.enabled) continue;
				float len = s.length, from = s.time, to = from + dt * s.speed;
				if (to < len) { Fire(s, from, to, false); s.time = to; continue; }
				Fire(s, from, len, true);
				if (wrapMode == WrapMode.Loop) { s.time = to % len; Fire(s, 0, s.time, false); }
				else { s.enabled = false; s.time = 0; }
			}
		}

		// Sends the events with from <= time < to (time <= to when the end is included), while the object is live.
		void Fire(AnimationState s, float from, float to, bool includeEnd)
		{
			foreach (AnimationEvent e in s.clip.events.ToArray())
				if (e.time >= from && (e.time < to || includeEnd && e.time <= to))
				{
					if (!Engine.Live(this)) return;
					gameObject.SendMessage(e.functionName, SendMessageOptions.DontRequireReceiver);
				}
		}
	}
}
