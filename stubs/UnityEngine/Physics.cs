// Stand-in for the Unity engine (not Unity): simple 2D physics with axis-aligned boxes, gravity, forces,
// push-out from solid colliders, trigger and collision messages, layers and raycasts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float gravityScale = 1;
		public float mass = 1;
		public bool isKinematic;
		internal Vector2 force;
		public void AddForce (Vector2 f) { force += f; }
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
		internal virtual Vector2 Size { get { return Vector2.zero; } }
		internal virtual Vector2 Offset { get { return Vector2.zero; } }
		// The body the collider moves with: its own object's, else the nearest parent's.
		internal Rigidbody2D body {
			get {
				for (Transform t = transform; t != null; t = t.parent) {
					Rigidbody2D b = t.GetComponent<Rigidbody2D>();
					if (b != null) return b;
				}
				return null;
			}
		}
		public Bounds bounds {
			get {
				Vector3 s = transform.lossyScale, p = transform.position;
				return new Bounds(new Vector3(p.x + Offset.x * s.x, p.y + Offset.y * s.y, p.z), new Vector3(Size.x * Math.Abs(s.x), Size.y * Math.Abs(s.y), 0));
			}
		}
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);
		public Vector2 center;
		internal override Vector2 Size { get { return size; } }
		internal override Vector2 Offset { get { return center; } }
	}

	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;
		public Vector2 center;
		/// <summary>
		/// The circle is handled as its bounding square, with a side twice the radius, so its
		/// corners touch where Unity's round collider would not.
		/// </summary>
		internal override Vector2 Size { get { return new Vector2(radius * 2, radius * 2); } }
		internal override Vector2 Offset { get { return center; } }
	}

	public class Collision2D {
		public Collider2D collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics2D {
		public static Vector2 gravity = new Vector2(0, -9.81f);
		internal static bool[,] ignored = new bool[32, 32];
		internal static Dictionary<(Collider2D, Collider2D), bool> contacts = new Dictionary<(Collider2D, Collider2D), bool>();

		public static void IgnoreLayerCollision (int layer1, int layer2, bool ignore = true) { ignored[layer1, layer2] = ignored[layer2, layer1] = ignore; }

		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction, float distance, int layerMask) {
			RaycastHit2D hit = new RaycastHit2D();
			Vector2 d = direction.normalized;
			float nearest = float.MaxValue;
			foreach (Collider2D c in Colliders()) {
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Bounds b = c.bounds;
				float t0 = 0, t1 = distance;
				if (!Slab(origin.x, d.x, b.min.x, b.max.x, ref t0, ref t1) || !Slab(origin.y, d.y, b.min.y, b.max.y, ref t0, ref t1) || t0 >= nearest) continue;
				nearest = t0;
				hit = new RaycastHit2D { collider = c, transform = c.transform };
			}
			return hit;
		}

		static bool Slab (float o, float d, float min, float max, ref float t0, ref float t1) {
			if (Math.Abs(d) < 1e-9f) return o >= min && o <= max;
			float a = (min - o) / d, b = (max - o) / d;
			t0 = Math.Max(t0, Math.Min(a, b));
			t1 = Math.Min(t1, Math.Max(a, b));
			return t0 <= t1;
		}

		internal static Collider2D[] Colliders () { return Host.Components().OfType<Collider2D>().Where(c => c.enabled).ToArray(); }

		// Colliders of one hierarchy never meet, nor layers that the project keeps apart.
		static bool Meet (Collider2D a, Collider2D b) {
			return a.transform.root != b.transform.root && !ignored[a.gameObject.layer, b.gameObject.layer];
		}

		static bool Touch (Bounds a, Bounds b) {
			const float e = 0.01f;
			return a.min.x <= b.max.x + e && b.min.x <= a.max.x + e && a.min.y <= b.max.y + e && b.min.y <= a.max.y + e;
		}

		internal static void Step () {
			float dt = Time.fixedDeltaTime;
			Collider2D[] colliders = Colliders();
			Rigidbody2D[] bodies = colliders.Select(c => c.body).ToArray();
			foreach (Rigidbody2D body in Host.Components().OfType<Rigidbody2D>()) {
				if (body.isKinematic) { body.force = Vector2.zero; continue; }
				body.velocity += (gravity * body.gravityScale + body.force / body.mass) * dt;
				body.force = Vector2.zero;
				body.transform.position += (Vector3)(body.velocity * dt);
				for (int i = 0; i < colliders.Length; i++) {
					if (colliders[i].isTrigger || bodies[i] != body) continue;
					for (int j = 0; j < colliders.Length; j++) {
						// A moving body is pushed out only from static or kinematic colliders. Two
						// non-kinematic bodies pass through each other here, where Unity makes
						// them collide.
						if (colliders[j].isTrigger || (bodies[j] != null && !bodies[j].isKinematic) || !Meet(colliders[i], colliders[j])) continue;
						Bounds a = colliders[i].bounds, b = colliders[j].bounds;
						float dx = Math.Min(a.max.x - b.min.x, b.max.x - a.min.x), dy = Math.Min(a.max.y - b.min.y, b.max.y - a.min.y);
						if (dx <= 0 || dy <= 0) continue;
						if (dx < dy) {
							body.transform.position += new Vector3(a.center.x < b.center.x ? -dx : dx, 0, 0);
							body.velocity.x = 0;
						} else {
							body.transform.position += new Vector3(0, a.center.y < b.center.y ? -dy : dy, 0);
							body.velocity.y = 0;
						}
					}
				}
			}
			Bounds[] boxes = colliders.Select(c => c.bounds).ToArray();
			var now = new Dictionary<(Collider2D, Collider2D), bool>();
			for (int i = 0; i < colliders.Length; i++) {
				for (int j = i + 1; j < colliders.Length; j++) {
					Collider2D a = colliders[i], b = colliders[j];
					if ((bodies[i] == null && bodies[j] == null) || !Meet(a, b) || !Touch(boxes[i], boxes[j])) continue;
					now[(a, b)] = a.isTrigger || b.isTrigger;
				}
			}
			foreach (var p in now) Send(p.Key.Item1, p.Key.Item2, p.Value, contacts.ContainsKey(p.Key) ? "Stay" : "Enter");
			foreach (var p in contacts) {
				if (!now.ContainsKey(p.Key)) Send(p.Key.Item1, p.Key.Item2, p.Value, "Exit");
			}
			contacts = now;
		}

		static void Send (Collider2D a, Collider2D b, bool trigger, string kind) {
			// OnCollisionStay2D is never sent here, though Unity sends it each step while two
			// solid colliders keep touching.
			if (!trigger && kind == "Stay") return;
			string message = (trigger ? "OnTrigger" : "OnCollision") + kind + "2D";
			if (!a.gameObject.destroyed) a.gameObject.Send(message, trigger ? (object)b : new Collision2D { collider = b });
			if (!b.gameObject.destroyed) b.gameObject.Send(message, trigger ? (object)a : new Collision2D { collider = a });
		}
	}
}
