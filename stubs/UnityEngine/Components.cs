// Stand-in for the Unity engine (not Unity itself): plain box physics, character controllers,
// camera rays, and the sound, animation and GUI components. Nothing is drawn or heard: their
// state (enabled, colour, the clip that plays) is what the host can print.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;
		internal virtual void GetBox(out Vector3 min, out Vector3 max) { min = max = transform.position; }

		internal static bool Overlap(Vector3 aMin, Vector3 aMax, Vector3 bMin, Vector3 bMax, int skipAxis = -1)
		{
			for (int i = 0; i < 3; i++)
				if (i != skipAxis && (aMin[i] >= bMax[i] - 1e-4f || aMax[i] <= bMin[i] + 1e-4f)) return false;
			return true;
		}
		internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
	}

	// An axis-aligned box around the object's world position.
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override void GetBox(out Vector3 min, out Vector3 max)
		{
			Vector3 c = transform.position + center;
			min = c - size / 2;
			max = c + size / 2;
		}
	}

	// An upright capsule, taken as its box.
	public class CharacterController : Collider
	{
		public float radius = 0.5f, height = 2, slopeLimit = 45;
		public Vector3 center;
		public Vector3 velocity { get; private set; }
		public bool isGrounded { get; private set; }

		internal override void GetBox(out Vector3 min, out Vector3 max)
		{
			Vector3 c = transform.position + center, half = new Vector3(radius, Math.Max(height / 2, radius), radius);
			min = c - half;
			max = c + half;
		}

		// Moves axis by axis, stopped by the solid colliders of other objects; a trigger passes through.
		public void Move(Vector3 motion)
		{
			// Unity's Move returns CollisionFlags and lets the controller climb slopes up to
			// slopeLimit; this one returns nothing and never reads slopeLimit.
			Vector3 start = transform.position, min, max, bMin, bMax;
			List<Collider> solids = isTrigger ? new List<Collider>() : Engine.Colliders().FindAll(c => !c.isTrigger && c.gameObject != gameObject);
			bool grounded = false;
			foreach (Collider s in solids)
			{
				// Standing inside a box: out the shortest way first.
				GetBox(out min, out max);
				s.GetBox(out bMin, out bMax);
				if (!Overlap(min, max, bMin, bMax)) continue;
				Vector3 push = Vector3.zero;
				float best = float.MaxValue;
				for (int i = 0; i < 3; i++)
				{
					if (bMax[i] - min[i] < best) { best = bMax[i] - min[i]; push = Vector3.zero; push[i] = best; }
					if (max[i] - bMin[i] < best) { best = max[i] - bMin[i]; push = Vector3.zero; push[i] = -best; }
				}
				transform.position += push;
			}
			foreach (int axis in new[] { 1, 0, 2 })
			{
				float d = motion[axis];
				GetBox(out min, out max);
				foreach (Collider s in solids)
				{
					s.GetBox(out bMin, out bMax);
					if (!Overlap(min, max, bMin, bMax, axis)) continue;
					if (d > 0 && max[axis] <= bMin[axis] + 1e-4f) d = Math.Min(d, Math.Max(0, bMin[axis] - max[axis]));
					if (d < 0 && min[axis] >= bMax[axis] - 1e-4f) d = Math.Max(d, Math.Min(0, bMax[axis] - min[axis]));
				}
				if (axis == 1 && motion.y < 0 && d > motion.y) grounded = true;
				Vector3 p = transform.position;
				p[axis] += d;
				transform.position = p;
			}
			isGrounded = grounded;
			velocity = Time.deltaTime > 0 ? (transform.position - start) / Time.deltaTime : Vector3.zero;
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray.origin, ray.direction, out hit, float.PositiveInfinity); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) { return Raycast(ray.origin, ray.direction, out hit, maxDistance); }

		// The nearest enabled collider the ray enters; layer 2 (Ignore Raycast) and colliders that
		// hold the origin are skipped; triggers are hit.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			Vector3 d = direction.normalized, min, max;
			if (d == Vector3.zero) return false;
			float best = maxDistance;
			foreach (Collider col in Engine.Colliders())
			{
				if (col.gameObject.layer == 2) continue;
				col.GetBox(out min, out max);
				float near = 0, far = best;
				int axis = -1;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					if (Math.Abs(d[i]) < 1e-8f)
					{
						if (origin[i] < min[i] || origin[i] > max[i]) near = far + 1;
						continue;
					}
					float t1 = (min[i] - origin[i]) / d[i], t2 = (max[i] - origin[i]) / d[i];
					if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
					if (t1 > near) { near = t1; axis = i; }
					far = Math.Min(far, t2);
				}
				if (axis < 0 || near > far) continue;
				best = near;
				Vector3 normal = Vector3.zero;
				normal[axis] = d[axis] > 0 ? -1 : 1;
				hit = new RaycastHit { collider = col, point = origin + d * near, distance = near, normal = normal };
			}
			return hit.collider != null;
		}
	}

	/// <summary>
	/// Unity simulates gravity and forces on a Rigidbody; this one only stores freezeRotation and
	/// moves nothing.
	/// </summary>
	public class Rigidbody : Component
	{
		public bool freezeRotation;
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1, 1);
		public Material(string name) { this.name = name; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true here until Stop is called, unlike Unity, where it turns false once
		/// the clip ends.
		/// </summary>
		public void Play()
		{
			isPlaying = true;
			Engine.sounds.Add(name + ":" + (clip ? clip.name : "-"));
		}
		public void Stop() { isPlaying = false; }
	}

	public class Animation : Behaviour
	{
		public string clip;
		string playing;
		/// <summary>
		/// Unity's Play returns a bool, and a clip stops playing when it ends; here Play returns
		/// nothing, and IsPlaying stays true for the last clip started until Stop names it.
		/// </summary>
		public void Play() { playing = clip; }
		public void Play(string animation) { playing = animation; }
		public void Stop(string animation) { if (playing == animation) playing = null; }
		public bool IsPlaying(string animation) { return playing == animation; }
	}

	public class GUITexture : Behaviour { }

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public static Camera main
		{
			get
			{
				foreach (GameObject g in Engine.scene)
				{
					Camera c = g.tag == "MainCamera" && g.activeInHierarchy ? g.GetComponent<Camera>() : null;
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}
		public Ray ViewportPointToRay(Vector3 p)
		{
			float h = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2), aspect = Screen.width / (float)Screen.height;
			return new Ray(transform.position, transform.rotation * new Vector3((2 * p.x - 1) * h * aspect, (2 * p.y - 1) * h, 1));
		}
	}
}
