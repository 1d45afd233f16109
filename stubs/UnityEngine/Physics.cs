// Stand-in for the Unity engine: plain physics. Every collider is a sphere; rigidbodies move by their velocity
// (no gravity, no collisions); triggers get OnTriggerEnter on the first fixed step they overlap a collider,
// and OnTriggerStay on each.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force }

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Rigidbody attachedRigidbody { get { for (Transform t = transform; t != null; t = t.parent) { var r = t.gameObject.rigidbody; if (r != null) return r; } return null; } }
		internal virtual float LocalRadius => 0.5f;
		internal virtual Vector3 LocalCenter => Vector3.zero;
		internal float Radius { get { Vector3 s = transform.lossyScale; return LocalRadius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); } }
		internal Vector3 Center => transform.TransformPoint(LocalCenter);
	}
	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		public Vector3 center;
		internal override float LocalRadius => radius;
		internal override Vector3 LocalCenter => center;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		// A force over one step of a body of mass 1.
		public void AddForce(Vector3 f, ForceMode mode = ForceMode.Force) => velocity += f * Time.deltaTime;
		/// <summary>
		/// The position is ignored in this stub, so no spin is added, unlike Unity, which also
		/// applies torque about the centre of mass.
		/// </summary>
		public void AddForceAtPosition(Vector3 f, Vector3 position, ForceMode mode = ForceMode.Force) => AddForce(f, mode);
		public void AddExplosionForce(float force, Vector3 position, float radius, float upwardsModifier = 0, ForceMode mode = ForceMode.Force)
		{
			// Unity lowers the explosion centre by upwardsModifier, which lifts the push.
			float dist = (transform.position - position).magnitude;
			if (radius > 0 && dist > radius) return;
			Vector3 d = transform.position - (position - Vector3.up * upwardsModifier);
			AddForce(d.normalized * force * (radius > 0 ? 1 - dist / radius : 1), mode);
		}
	}

	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public Collider collider { get; set; }
		public Rigidbody rigidbody => collider != null ? collider.attachedRigidbody : null;
		public Transform transform => collider != null ? collider.transform : null;
	}

	public static class Physics
	{
		static List<Collider> Colliders() => Engine.all.OfType<Collider>().Where(c => c.enabled && Engine.Live(c)).ToList();

		public static bool Raycast(Ray ray, out RaycastHit hit, float distance = float.PositiveInfinity) => Raycast(ray.origin, ray.direction, out hit, distance);
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance = float.PositiveInfinity)
		{
			hit = default;
			Vector3 d = direction.normalized;
			float best = distance;
			bool found = false;
			foreach (Collider c in Colliders())
			{
				Vector3 oc = origin - c.Center;
				float r = c.Radius, cc = oc.sqrMagnitude - r * r;
				if (cc <= 0) continue;
				float b = Vector3.Dot(oc, d), disc = b * b - cc;
				if (disc < 0) continue;
				float t = -b - (float)Math.Sqrt(disc);
				if (t < 0 || t > best) continue;
				best = t; found = true;
				Vector3 p = origin + d * t;
				hit = new RaycastHit { point = p, normal = (p - c.Center).normalized, collider = c };
			}
			return found;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius) =>
			Colliders().Where(c => (c.Center - position).magnitude <= radius + c.Radius).ToArray();

		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static void Step(float dt)
		{
			foreach (Object o in Engine.all.ToArray())
				if (o is Rigidbody rb && Engine.Live(rb)) rb.transform.position += rb.velocity * dt;
			List<Collider> cs = Colliders();
			HashSet<(Collider, Collider)> was = touching;
			touching = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < cs.Count; i++)
				for (int j = i + 1; j < cs.Count; j++)
				{
					Collider a = cs[i], b = cs[j];
					// A pair needs a trigger on either side but no rigidbody, unlike Unity, where
					// one of the two must have a rigidbody for trigger messages. Pairs that stop
					// overlapping also get no OnTriggerExit here.
					if (!a.isTrigger && !b.isTrigger || a.gameObject == b.gameObject) continue;
					Rigidbody ra = a.attachedRigidbody;
					if (ra != null && ra == b.attachedRigidbody) continue;
					if ((a.Center - b.Center).magnitude > a.Radius + b.Radius) continue;
					touching.Add((a, b));
					if (!was.Contains((a, b)))
					{
						if (Engine.Live(a)) a.gameObject.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
						if (Engine.Live(b)) b.gameObject.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
					}
					if (Engine.Live(a)) a.gameObject.SendMessage("OnTriggerStay", b, SendMessageOptions.DontRequireReceiver);
					if (Engine.Live(b)) b.gameObject.SendMessage("OnTriggerStay", a, SendMessageOptions.DontRequireReceiver);
				}
		}
	}
}
