// A stand-in for the engine's physics: boxes in the x-y plane, gravity, and the trigger and collision messages.
using System.Collections.Generic;

namespace UnityEngine;

public static class Physics {
	static HashSet<(Collider, Collider)> overlapping = new HashSet<(Collider, Collider)> ();

	/// <summary>Each enabled collider whose box touches or lies inside the sphere.</summary>
	public static Collider[] OverlapSphere (Vector3 position, float radius) {
		return Loop.All<Collider> ().FindAll (c => {
			var gap = System.Numerics.Vector3.Max (System.Numerics.Vector3.Abs ((Centre (c) - position).n) - c.size.n * 0.5f, System.Numerics.Vector3.Zero);
			return c.enabled && gap.Length () <= radius;
		}).ToArray ();
	}

	internal static Vector3 Centre (Collider c) { return c.transform.position + c.center; }

	static bool Overlap (Collider a, Collider b) {
		Vector3 d = Centre (a) - Centre (b), s = (a.size + b.size) * 0.5f;
		return System.Math.Abs (d.x) < s.x - 1e-4f && System.Math.Abs (d.y) < s.y - 1e-4f && System.Math.Abs (d.z) < s.z - 1e-4f;
	}

	/// <summary>a's bottom lies on b's top.</summary>
	static bool RestsOn (Collider a, Collider b) {
		Vector3 d = Centre (a) - Centre (b), s = (a.size + b.size) * 0.5f;
		return System.Math.Abs (d.y - s.y) < 0.01f && System.Math.Abs (d.x) < s.x;
	}

	static bool Moving (Collider c) { return c.rigidbody != null && !c.rigidbody.isKinematic; }

	/// <summary>Moves the moving one of the two out of the other, along the axis of least overlap, and stops them.</summary>
	static void Separate (Collider a, Collider b) {
		Collider m = Moving (a) ? a : b, o = m == a ? b : a;
		Vector3 d = Centre (m) - Centre (o), s = (m.size + o.size) * 0.5f;
		float ox = s.x - System.Math.Abs (d.x), oy = s.y - System.Math.Abs (d.y);
		m.transform.position += ox < oy ? new Vector3 (d.x < 0 ? -ox : ox, 0, 0) : new Vector3 (0, d.y < 0 ? -oy : oy, 0);
		foreach (Collider c in new[] { a, b })
			if (Moving (c))
				c.rigidbody.velocity = Vector3.zero;
	}

	internal static void Step () {
		List<Collider> colliders = Loop.All<Collider> ().FindAll (c => c.enabled);
		foreach (Rigidbody r in Loop.All<Rigidbody> ()) {
			if (r.isKinematic)
				continue;
			r.velocity += r.force * Time.fixedDeltaTime;
			r.force = Vector3.zero;
			if (!colliders.Exists (c => c.gameObject != r.gameObject && !c.isTrigger && RestsOn (r.collider, c)))
				r.velocity += new Vector3 (0, -9.81f, 0) * Time.fixedDeltaTime;
			r.transform.position += r.velocity * Time.fixedDeltaTime;
		}
		var now = new HashSet<(Collider, Collider)> ();
		for (int i = 0; i < colliders.Count; i++) {
			for (int j = i + 1; j < colliders.Count; j++) {
				Collider a = colliders [i], b = colliders [j];
				if (!Overlap (a, b) || !now.Add ((a, b)) || overlapping.Contains ((a, b)))
					continue;
				// Trigger messages are sent here even when neither object has a Rigidbody, which
				// Unity requires. No exit or stay message is ever sent.
				if (a.isTrigger || b.isTrigger) {
					a.gameObject.SendMessage ("OnTriggerEnter", b);
					b.gameObject.SendMessage ("OnTriggerEnter", a);
				} else if (Moving (a) || Moving (b)) {
					Separate (a, b);
					a.gameObject.SendMessage ("OnCollisionEnter", new Collision { collider = b });
					b.gameObject.SendMessage ("OnCollisionEnter", new Collision { collider = a });
				}
			}
		}
		overlapping = now;
	}

	internal static void Reset () { overlapping.Clear (); }
}
