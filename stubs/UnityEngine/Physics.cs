// Stand-in for the Unity 4 engine's physics and camera: box colliders as axis-aligned boxes, rays
// and triggers, and a plain orthographic camera over the 800x480 screen. Only the members the
// scripts, stubs/Plugins and player/ call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.GetComponent<Rigidbody>() != null) return t.GetComponent<Rigidbody>();
				return null;
			}
		}

		internal virtual void Box(out Vector3 min, out Vector3 max) { min = max = transform.position; }

		internal bool Overlaps(Collider other)
		{
			Vector3 a0, a1, b0, b1;
			Box(out a0, out a1);
			other.Box(out b0, out b1);
			return a0.x <= b1.x && b0.x <= a1.x && a0.y <= b1.y && b0.y <= a1.y && a0.z <= b1.z && b0.z <= a1.z;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override void Box(out Vector3 min, out Vector3 max)
		{
			// The box ignores the transform's rotation and stays axis-aligned, unlike Unity, where
			// a box collider turns with its object.
			Vector3 s = Vector3.Scale(transform.lossyScale, size) / 2, c = transform.position + center;
			Vector3 e = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
			min = c - e;
			max = c + e;
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Vector3 point;
	}

	public static class Physics
	{
		internal static Collider[] Colliders()
		{
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToArray();
		}

		/// <summary>
		/// The default mask of -1 also takes in the Ignore Raycast layer, which Unity's default
		/// raycast mask leaves out.
		/// </summary>
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance = float.PositiveInfinity, int layerMask = -1)
		{
			Vector3 d = direction.normalized;
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider c in Colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Vector3 min, max;
				c.Box(out min, out max);
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				float[] o = { origin.x, origin.y, origin.z }, v = { d.x, d.y, d.z }, lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
				for (int i = 0; i < 3; i++)
				{
					if (Math.Abs(v[i]) < 1e-7f)
					{
						if (o[i] < lo[i] || o[i] > hi[i]) far = -1;
						continue;
					}
					float t0 = (lo[i] - o[i]) / v[i], t1 = (hi[i] - o[i]) / v[i];
					near = Math.Max(near, Math.Min(t0, t1));
					far = Math.Min(far, Math.Max(t0, t1));
				}
				if (near <= far && near >= 0 && near <= distance)
					hits.Add(new RaycastHit { collider = c, distance = near, point = origin + d * near });
			}
			return hits.OrderBy(h => h.distance).ToArray();
		}

		public static RaycastHit[] RaycastAll(Ray ray) { return RaycastAll(ray.origin, ray.direction); }

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance = float.PositiveInfinity, int layerMask = -1)
		{
			RaycastHit[] hits = RaycastAll(origin, direction, distance, layerMask);
			hit = hits.FirstOrDefault();
			return hits.Length > 0;
		}

		public static bool Raycast(Ray ray, out RaycastHit hit, float distance = float.PositiveInfinity) { return Raycast(ray.origin, ray.direction, out hit, distance); }
	}

	/// <summary>
	/// An orthographic view: orthographicSize world units from the centre to the top of the screen.
	/// </summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public float orthographicSize = 5;
		public float depth;

		public static Camera[] allCameras { get { return Engine.behaviours.OfType<Camera>().Where(c => c.live).ToArray(); } }

		float Scale { get { return Screen.height / 2f / orthographicSize; } }
		Vector3 Right { get { return transform.rotation * Vector3.right; } }
		Vector3 Up { get { return transform.rotation * Vector3.up; } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			return transform.position + Right * ((p.x - Screen.width / 2f) / Scale) + Up * ((p.y - Screen.height / 2f) / Scale) + transform.forward * p.z;
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 d = p - transform.position;
			return new Vector3(Screen.width / 2f + Vector3.Dot(d, Right) * Scale, Screen.height / 2f + Vector3.Dot(d, Up) * Scale, Vector3.Dot(d, transform.forward));
		}

		public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), transform.forward); }
	}
}
