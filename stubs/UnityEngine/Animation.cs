// Stand-in for the Unity engine: legacy Animation. Clips have a length and events; playing a clip advances its time
// each frame (scaled time) and sends each event's function as a message to the animation's object when passed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public sealed class AnimationEvent
	{
		public float time;
		public string functionName;
		public string stringParameter;
		public float floatParameter;
		public int intParameter;
		public Object objectReferenceParameter;
	}

	public sealed class AnimationClip : Object
	{
		public float length { get; set; }
		public WrapMode wrapMode;
		public List<AnimationEvent> events = new List<AnimationEvent>();
		public AnimationClip() { }
		public AnimationClip(string name, float length) { this.name = name; this.length = length; }
		public void AddEvent(AnimationEvent e) { events.Add(e); events.Sort((a, b) => a.time.CompareTo(b.time)); }
	}

	public sealed class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float time, speed = 1;
		public bool enabled;
		public WrapMode wrapMode;
		public float length => clip.length;
	}

	// Set up: AddClip(clip, name) for each clip (or only `clip` for the default one), events with clip.AddEvent.
	public sealed class Animation : Behaviour
	{
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		public List<AnimationClip> clips = new List<AnimationClip>();
		[NonSerialized] List<AnimationState> states;

		List<AnimationState> States
		{
			get
			{
				if (states == null)
				{
					states = new List<AnimationState>();
					foreach (AnimationClip c in clips) states.Add(new AnimationState { name = c.name, clip = c, wrapMode = c.wrapMode });
				}
				return states;
			}
		}

		AnimationState State(string name)
		{
			AnimationState s = States.Find(x => x.name == name);
			if (s == null && clip != null && clip.name == name) { AddClip(clip, name); s = States[^1]; }
			return s;
		}

		public AnimationState this[string name] => State(name);
		public AnimationClip GetClip(string name) => State(name)?.clip;
		public void AddClip(AnimationClip c, string name)
		{
			var old = States.Find(x => x.name == name);
			if (old != null) { States.Remove(old); clips.RemoveAll(x => x.name == name); }
			if (c.name != name) { c = (AnimationClip)Instantiate(c); c.name = name; }
			clips.Add(c);
			States.Add(new AnimationState { name = name, clip = c, wrapMode = c.wrapMode });
		}

		public bool isPlaying => States.Exists(s => s.enabled);
		public bool IsPlaying(string name) => State(name)?.enabled == true;

		public bool Play() => clip != null && Play(clip.name);
		public bool Play(string name)
		{
			AnimationState s = State(name);
			if (s == null) return false;
			foreach (AnimationState o in States) if (o != s) o.enabled = false;
			if (!s.enabled) { s.enabled = true; s.time = 0; }
			return true;
		}
		public void CrossFade(string name, float fadeLength = 0.3f) => Play(name);
		public void Stop() { foreach (AnimationState s in States) { s.enabled = false; s.time = 0; } }
		public void Stop(string name) { AnimationState s = State(name); if (s != null) { s.enabled = false; s.time = 0; } }

		internal override void EngineAwake() { if (playAutomatically && clip != null) Play(clip.name); }

		internal void Step(float dt)
		{
			foreach (AnimationState s in States.ToArray())
			{
				if (!s.enabled) continue;
				float len = s.length, from = s.time, to = from + dt * s.speed;
				WrapMode w = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
				bool loop = w == WrapMode.Loop || w == WrapMode.PingPong;
				if (w == WrapMode.ClampForever && from >= len) continue;
				if (len <= 0) { if (dt > 0 && from == 0) Fire(s, 0, 0, true); s.time = dt > 0 ? 1e-6f : 0; if (!loop && w != WrapMode.ClampForever) s.enabled = false; continue; }
				if (to < len) { Fire(s, from, to, false); s.time = to; continue; }
				Fire(s, from, len, true);
				if (loop) { s.time = to % len; Fire(s, 0, s.time, false); }
				else if (w == WrapMode.ClampForever) s.time = len;
				else { s.enabled = false; s.time = 0; }
			}
		}

		// Sends the events with from <= time < to (time <= to when the end is included).
		void Fire(AnimationState s, float from, float to, bool includeEnd)
		{
			foreach (AnimationEvent e in s.clip.events.ToArray())
				if (e.time >= from && (e.time < to || includeEnd && e.time <= to))
				{
					if (!Engine.Live(this)) return;
					object arg = e.stringParameter != null ? e.stringParameter : (object)e.objectReferenceParameter ?? (e.intParameter != 0 ? e.intParameter : (object)e.floatParameter);
					gameObject.SendMessage(e.functionName, arg, SendMessageOptions.DontRequireReceiver);
				}
		}
	}
}
