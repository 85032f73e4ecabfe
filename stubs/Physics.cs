// Stand-in for the engine's 2D physics: bodies move by their velocity (no gravity, no collision
// response); colliders are boxes; overlaps send the trigger and collision messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		public bool isKinematic;
		public float mass = 1f;
		public float gravityScale = 1f;
		internal Vector2 force;
		public void AddForce(Vector2 force) { this.force += force; }
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		internal virtual Vector2 Extents { get { return new Vector2(0.5f, 0.5f); } }
		internal virtual Vector2 Offset { get { return Vector2.zero; } }

		internal Rect Bounds()
		{
			Vector3 s = transform.lossyScale, c = transform.TransformPoint(Offset);
			Vector2 e = new Vector2(Extents.x * Math.Abs(s.x), Extents.y * Math.Abs(s.y));
			double r = this is CircleCollider2D ? 0 : transform.eulerAngles.z * Math.PI / 180, cos = Math.Abs(Math.Cos(r)), sin = Math.Abs(Math.Sin(r));
			float ex = (float)(cos * e.x + sin * e.y), ey = (float)(sin * e.x + cos * e.y);
			return new Rect(c.x - ex, c.y - ey, 2 * ex, 2 * ey);
		}

		internal Rigidbody2D Body()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				Rigidbody2D b = t.GetComponent<Rigidbody2D>();
				if (b != null) return b;
			}
			return null;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 center;
		internal override Vector2 Extents { get { return size / 2; } }
		internal override Vector2 Offset { get { return center; } }
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		public Vector2 center;
		internal override Vector2 Extents { get { return new Vector2(radius, radius); } }
		internal override Vector2 Offset { get { return center; } }
	}

	public class PolygonCollider2D : Collider2D { }

	public class Collision2D
	{
		public Collider2D collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class Joint2D : Behaviour { }
	public class SliderJoint2D : Joint2D { }
	public class HingeJoint2D : Joint2D { }
	public class DistanceJoint2D : Joint2D { }

	public static class Physics2D
	{
		static HashSet<Tuple<Collider2D, Collider2D>> _contacts = new HashSet<Tuple<Collider2D, Collider2D>>();

		static List<Collider2D> Colliders()
		{
			return Scene.Live().SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled && !c.destroyed).ToList();
		}

		// The collider nearest the camera (lowest z) that holds the point; the newest on a tie.
		public static Collider2D OverlapPoint(Vector2 point)
		{
			return Colliders().Where(c => c.Bounds().Contains(point)).OrderBy(c => c.transform.position.z).ThenByDescending(c => Scene.objects.IndexOf(c.gameObject)).FirstOrDefault();
		}

		internal static void Reset() { _contacts.Clear(); }

		internal static void Step(float dt)
		{
			foreach (Rigidbody2D b in Scene.Live().SelectMany(o => o.components.OfType<Rigidbody2D>()).ToList())
			{
				if (b.destroyed) continue;
				b.velocity += b.force / b.mass * dt;
				b.force = Vector2.zero;
				if (b.isKinematic) continue;
				b.transform.position += (Vector3)(b.velocity * dt);
				b.transform.Rotate(0, 0, b.angularVelocity * dt);
			}
			List<Collider2D> all = Colliders();
			var bounds = all.ToDictionary(c => c, c => c.Bounds());
			var bodies = all.ToDictionary(c => c, c => c.Body());
			var now = new HashSet<Tuple<Collider2D, Collider2D>>();
			for (int i = 0; i < all.Count; i++)
			{
				if (bodies[all[i]] == null) continue;
				for (int j = 0; j < all.Count; j++)
				{
					Collider2D a = all[i], b = all[j];
					if (bodies[a] == bodies[b] || (bodies[b] != null && j < i)) continue;
					Rect ra = bounds[a], rb = bounds[b];
					if (ra.x < rb.x + rb.width && rb.x < ra.x + ra.width && ra.y < rb.y + rb.height && rb.y < ra.y + ra.height)
						now.Add(Tuple.Create(a, b));
				}
			}
			foreach (var p in now)
			{
				bool trigger = p.Item1.isTrigger || p.Item2.isTrigger, entered = !_contacts.Contains(p);
				if (trigger) Both(p, entered ? "OnTriggerEnter2D" : "OnTriggerStay2D");
				else if (entered)
				{
					Scene.Send(p.Item1.gameObject, "OnCollisionEnter2D", new Collision2D { collider = p.Item2 });
					Scene.Send(p.Item2.gameObject, "OnCollisionEnter2D", new Collision2D { collider = p.Item1 });
				}
			}
			foreach (var p in _contacts.Where(p => !now.Contains(p) && (p.Item1.isTrigger || p.Item2.isTrigger)).ToList())
				Both(p, "OnTriggerExit2D");
			_contacts = now;
		}

		static void Both(Tuple<Collider2D, Collider2D> p, string message)
		{
			if (p.Item1.destroyed || p.Item2.destroyed) return;
			Scene.Send(p.Item1.gameObject, message, p.Item2);
			Scene.Send(p.Item2.gameObject, message, p.Item1);
		}
	}
}
