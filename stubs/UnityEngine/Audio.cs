// Stand-in for the Unity engine: sound. Nothing is heard; each sound played writes "sound: CLIPNAME" to Engine.Log.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		public float length { get; set; }
		public AudioClip() { }
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
		internal static void Played(AudioClip c) { if (c != null) Engine.Log.Add("sound: " + c.name); }
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop, playOnAwake = true;
		[System.NonSerialized] double endsAt = -1;
		public bool isPlaying => endsAt >= 0 && (loop || Time.now < endsAt);
		public void Play() { if (clip == null) return; endsAt = Time.now + clip.length; AudioClip.Played(clip); }
		public void Stop() => endsAt = -1;
		public void PlayOneShot(AudioClip c, float volumeScale = 1) => AudioClip.Played(c);
		public static void PlayClipAtPoint(AudioClip c, Vector3 position, float volume = 1) => AudioClip.Played(c);
		internal override void EngineAwake() { if (playOnAwake && enabled) Play(); }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}
}
