// Stand-in for the Unity engine's physics (not the engine itself): colliders, ray casts against
// them, and 2D contacts. There are no dynamics and no gravity: the host moves bodies, and an object
// with a Rigidbody2D that starts to overlap another enabled 2D collider gets OnCollisionEnter2D, as
// does the other object.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Behaviour
	{
		internal virtual Bounds Box => new Bounds(transform.position, transform.lossyScale);
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		/// <summary>
		/// The box stays aligned to the world axes whatever the transform's rotation, while Unity's
		/// BoxCollider turns with its object.
		/// </summary>
		internal override Bounds Box => new Bounds(transform.position + Vector3.Scale(center, transform.lossyScale), Vector3.Scale(size, transform.lossyScale));
	}

	public class Collider2D : Behaviour
	{
		internal virtual Bounds Box => new Bounds(transform.position, transform.lossyScale);
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;
		/// <summary>
		/// Rotation is ignored here too, unlike Unity's BoxCollider2D, which turns with its object.
		/// </summary>
		internal override Bounds Box
		{
			get { Vector3 s = transform.lossyScale; return new Bounds(transform.position + Vector3.Scale(offset, s), Vector3.Scale(size, new Vector3(s.x, s.y, 1))); }
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		/// <summary>
		/// A circle is taken as the square around it, so the corners of that square count for hits
		/// and contacts here, unlike Unity, which tests the circle itself.
		/// </summary>
		internal override Bounds Box
		{
			get { Vector3 s = transform.lossyScale; float d = 2 * radius * Mathf.Max(System.Math.Abs(s.x), System.Math.Abs(s.y)); return new Bounds(transform.position, new Vector3(d, d, 1)); }
		}
	}

	/// <summary>Taken as the bounding box of its points.</summary>
	public class PolygonCollider2D : Collider2D
	{
		public Vector2[] points = { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, -0.5f), new Vector2(0.5f, 0.5f), new Vector2(-0.5f, 0.5f) };
		internal override Bounds Box
		{
			get
			{
				var world = points.Select(p => transform.position + transform.rotation * Vector3.Scale(p, transform.lossyScale)).ToList();
				Vector3 min = new Vector3(world.Min(p => p.x), world.Min(p => p.y), 0), max = new Vector3(world.Max(p => p.x), world.Max(p => p.y), 0);
				return new Bounds((min + max) / 2, max - min + new Vector3(0, 0, 1));
			}
		}
		internal override void OnCopied() => points = (Vector2[])points.Clone();
	}

	public class Rigidbody2D : Component { }

	public class Collision2D
	{
		public Collider2D collider { get; internal set; }
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Transform transform => collider != null ? collider.transform : null;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider { get; internal set; }
		public Vector2 point { get; internal set; }
		public float distance { get; internal set; }
		public Transform transform => collider != null ? collider.transform : null;
	}

	public static class Physics
	{
		/// <summary>The nearest enabled BoxCollider of an active object that the ray enters within maxDistance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = float.PositiveInfinity)
		{
			// A ray that starts inside a box hits it at distance 0 here, while Unity's
			// Physics.Raycast does not detect colliders that contain its origin.
			hit = default;
			float best = float.PositiveInfinity;
			foreach (var c in Player.Scene().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<BoxCollider>()).Where(c => c.enabled))
			{
				float d = Enter(c.Box, ray.origin, ray.direction);
				if (d >= 0 && d <= maxDistance && d < best)
				{
					best = d;
					hit = new RaycastHit { collider = c, distance = d, point = ray.origin + ray.direction * d };
				}
			}
			return hit.collider != null;
		}

		/// <summary>The distance along the ray at which it enters the box (0 from inside), or -1.</summary>
		internal static float Enter(Bounds b, Vector3 o, Vector3 dir, float maxDistance = float.PositiveInfinity)
		{
			float near = 0, far = maxDistance;
			float[] origin = { o.x, o.y, o.z }, d = { dir.x, dir.y, dir.z }, min = { b.min.x, b.min.y, b.min.z }, max = { b.max.x, b.max.y, b.max.z };
			for (int i = 0; i < 3; i++)
			{
				if (System.Math.Abs(d[i]) < 1e-7f)
				{
					if (origin[i] < min[i] || origin[i] > max[i]) return -1;
					continue;
				}
				float t1 = (min[i] - origin[i]) / d[i], t2 = (max[i] - origin[i]) / d[i];
				near = Mathf.Max(near, Mathf.Min(t1, t2));
				far = Mathf.Min(far, Mathf.Max(t1, t2));
				if (near > far) return -1;
			}
			return near;
		}
	}

	public static class Physics2D
	{
		internal static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

		static IEnumerable<Collider2D> Colliders() => Player.Scene().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Collider2D>()).Where(c => c.enabled).ToList();

		/// <summary>The enabled 2D colliders of active objects along the segment from origin, nearest first.</summary>
		public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity)
		{
			Vector3 o = new Vector3(origin.x, origin.y, 0), dir = ((Vector3)direction).normalized;
			return Colliders().Select(c => (c, d: Physics.Enter(Flat(c.Box), o, dir, distance))).Where(x => x.d >= 0).OrderBy(x => x.d)
				.Select(x => new RaycastHit2D { collider = x.c, distance = x.d, point = o + dir * x.d }).ToArray();
		}

		static Bounds Flat(Bounds b) => new Bounds(new Vector3(b.center.x, b.center.y, 0), new Vector3(b.size.x, b.size.y, 1));

		internal static Collider2D At(Vector2 point) => RaycastAll(point, Vector2.zero, 0).Select(h => h.collider).FirstOrDefault();

		static bool Overlap(Bounds a, Bounds b) => a.min.x < b.max.x && a.max.x > b.min.x && a.min.y < b.max.y && a.max.y > b.min.y;

		internal static void Step()
		{
			var colliders = Colliders();
			var now = new HashSet<(Collider2D, Collider2D)>();
			foreach (var a in colliders.Where(c => c.GetComponent<Rigidbody2D>() != null))
				foreach (var b in colliders.Where(c => c.gameObject != a.gameObject && Overlap(a.Box, c.Box)))
				{
					var pair = a.GetHashCode() < b.GetHashCode() ? (a, b) : (b, a);
					if (!now.Add(pair) || contacts.Contains(pair)) continue;
					a.SendMessage("OnCollisionEnter2D", new Collision2D { collider = b });
					b.SendMessage("OnCollisionEnter2D", new Collision2D { collider = a });
				}
			contacts.Clear();
			contacts.UnionWith(now);
		}
	}
}
