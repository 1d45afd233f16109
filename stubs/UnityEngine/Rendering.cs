// Stand-in for the Unity engine: cameras, lights, renderers, materials, shaders, textures and legacy particles.
// Nothing is drawn; values are kept so that they can be read back.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60;
		// The newest enabled camera tagged MainCamera.
		public static Camera main =>
			(Camera)Engine.all.LastOrDefault(o => o is Camera c && c.enabled && c.tag == "MainCamera" && Engine.Live(c));
		public Ray ViewportPointToRay(Vector3 v)
		{
			float h = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			// The aspect ratio comes from the fixed 800 by 480 screen, and the camera's own
			// viewport rect is not used, unlike Unity.
			Vector3 d = new Vector3((v.x * 2 - 1) * h * Screen.width / Screen.height, (v.y * 2 - 1) * h, 1);
			return new Ray(transform.position, transform.rotation * d);
		}
	}

	public sealed class Light : Behaviour { }

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Shader : Object
	{
		public Shader() { }
		public Shader(string name) { this.name = name; }
	}

	public class Material : Object
	{
		public Shader shader;
		Dictionary<string, object> props = new Dictionary<string, object>();
		public Material(Shader shader) { this.shader = shader; name = shader?.name ?? "Default-Material"; }
		public void SetTexture(string n, Texture t) => props[n] = t;
		public Texture GetTexture(string n) => props.TryGetValue(n, out object v) ? v as Texture : null;
		public void SetFloat(string n, float f) => props[n] = f;
		public float GetFloat(string n) => props.TryGetValue(n, out object v) && v is float f ? f : 0;
	}

	public class Texture : Object
	{
		public int width { get; set; }
		public int height { get; set; }
	}
	public sealed class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}
	public sealed class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
	}

	public static class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest) { }
		public static void Blit(Texture source, RenderTexture dest, Material mat, int pass = -1) { }
	}

	public struct Particle
	{
		public Vector3 position, velocity;
		public float energy, size;
		public Color color;
	}

	// Legacy particles as plain data: Emit adds particles, which stay until replaced.
	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public float minEmission = 10, maxEmission = 10;
		[NonSerialized] Particle[] list = new Particle[0];
		public Particle[] particles { get => (Particle[])list.Clone(); set => list = (Particle[])value.Clone(); }
		public int particleCount => list.Length;
		public void Emit() => Emit((int)Math.Round(Random.Range(minEmission, maxEmission)));
		public void Emit(int count) => list = list.Concat(Enumerable.Repeat(new Particle { position = transform.position, energy = 1, color = Color.white }, count)).ToArray();
	}
	public class ParticleRenderer : Renderer { }
}
