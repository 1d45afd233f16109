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
		public bool playOnAwake = true;
		public void Play() => AudioClip.Played(clip);
		/// <summary>
		/// Stop does nothing here, while Unity's Stop halts the source's playback.
		/// </summary>
		public void Stop() { }
		public void PlayOneShot(AudioClip c, float volumeScale = 1) => AudioClip.Played(c);
		public static void PlayClipAtPoint(AudioClip c, Vector3 position, float volume = 1) => AudioClip.Played(c);
		internal override void EngineAwake() { if (playOnAwake && enabled) Play(); }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}
}
