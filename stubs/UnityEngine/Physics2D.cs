// Stand-in for Unity's 2D physics (no engine here): box colliders on their transforms, velocities that move their
// transforms, and the trigger and collision messages of pairs that begin, keep or stop overlapping.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class Rigidbody2D : Component
	{
		public float mass = 1f;

		public Vector2 velocity { get; set; }

		/// <summary>Changes the velocity by force / mass over this frame.</summary>
		public void AddForce(Vector2 force) { velocity += force / mass * Time.deltaTime; }
	}

	/// <summary>An axis-aligned box (offset, size) on its transform.</summary>
	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		public Vector2 size = Vector2.one;

		public Rigidbody2D attachedRigidbody { get { return GetComponentInParent<Rigidbody2D>(); } }

		public Bounds bounds
		{
			get
			{
				Vector3 scale = transform.lossyScale;
				Vector3 center = transform.position + Vector3.Scale(scale, offset);
				return new Bounds(new Vector3(center.x, center.y, 0f), new Vector3(Mathf.Abs(size.x * scale.x), Mathf.Abs(size.y * scale.y), 0f));
			}
		}

		public bool OverlapPoint(Vector2 point)
		{
			Bounds b = bounds;
			return point.x >= b.min.x && point.x <= b.max.x && point.y >= b.min.y && point.y <= b.max.y;
		}
	}

	public class Collision2D
	{
		internal Collision2D(Collider2D collider) { this.collider = collider; }

		public Collider2D collider { get; }

		public GameObject gameObject { get { return collider.gameObject; } }
	}

	internal static class Physics2D
	{
		private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		internal static void Simulate(float deltaTime)
		{
			foreach (Rigidbody2D body in Engine.LiveComponents<Rigidbody2D>().ToArray())
			{
				// Bodies only move by their velocity here: unlike Unity, there is no gravity, and
				// overlapping colliders are only reported, never pushed apart or slowed.
				body.transform.position += (Vector3)(body.velocity * deltaTime);
			}
			Collider2D[] colliders = Engine.LiveComponents<Collider2D>().Where(c => c.enabled).ToArray();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Length; i++)
			{
				for (int j = i + 1; j < colliders.Length; j++)
				{
					Rigidbody2D a = colliders[i].attachedRigidbody, b = colliders[j].attachedRigidbody;
					if ((a != null || b != null) && a != b && Overlap(colliders[i].bounds, colliders[j].bounds)) now.Add((colliders[i], colliders[j]));
				}
			}
			foreach (var pair in now) Notify(pair, touching.Contains(pair) ? "Stay" : "Enter");
			foreach (var pair in touching.Where(p => !now.Contains(p)).ToArray()) Notify(pair, "Exit");
			touching = now;
		}

		private static bool Overlap(Bounds a, Bounds b)
		{
			return a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y;
		}

		private static void Notify((Collider2D a, Collider2D b) pair, string phase)
		{
			bool trigger = pair.a.isTrigger || pair.b.isTrigger;
			Send(pair.a, pair.b, trigger, phase);
			Send(pair.b, pair.a, trigger, phase);
		}

		private static void Send(Collider2D self, Collider2D other, bool trigger, string phase)
		{
			if (self == null || other == null) return;
			object argument = trigger ? (object)other : new Collision2D(other);
			foreach (Component c in self.gameObject.components.ToArray())
			{
				Engine.Send(c, (trigger ? "OnTrigger" : "OnCollision") + phase + "2D", argument);
			}
		}

		internal static void Clear() { touching.Clear(); }
	}
}
