// Stand-in for the Unity 4 engine (UnityEngine): not the engine itself. Raycasts against box
// colliders, and a plain 2D step: bodies that are not kinematic move by their velocity and are
// stopped on an axis by solid colliders; OnTriggerEnter2D goes to both objects when two colliders
// start to overlap, one of them a trigger and one of the objects with a Rigidbody2D. Shapes are
// axis-aligned boxes and circles round the object's position.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public static class Physics {
		public static RaycastHit[] RaycastAll (Ray ray, float distance, int layerMask) {
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (GameObject o in Engine.objects.ToArray()) {
				foreach (Collider c in o.components.OfType<Collider>()) {
					RaycastHit hit;
					if (c.Raycast(ray, out hit, distance)) hits.Add(hit);
				}
			}
			return hits.ToArray();
		}
	}

	static class Physics2D {
		const float Gap = 0.0001f;
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		internal static void Reset () { touching.Clear(); }

		internal static void Step () {
			List<Collider2D> colliders = Engine.objects.Where(o => !o.destroyed && o.activeInHierarchy)
				.SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled && !c.destroyed).ToList();
			List<Collider2D> solids = colliders.Where(c => !c.isTrigger).ToList();
			foreach (Rigidbody2D body in colliders.Select(c => c.rigidbody2D).Where(b => b != null && !b.isKinematic).Distinct().ToList()) {
				Move(body, solids);
			}

			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders[i], b = colliders[j];
					if (a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger)
						&& (a.rigidbody2D != null || b.rigidbody2D != null) && Overlap(a, b, new Vector3())) {
						now.Add((a, b));
					}
				}
			}
			foreach ((Collider2D a, Collider2D b) in now.Where(pair => !touching.Contains(pair)).ToList()) {
				Engine.Send(a.gameObject, "OnTriggerEnter2D", b);
				Engine.Send(b.gameObject, "OnTriggerEnter2D", a);
			}
			touching = now;
		}

		// Each axis in turn: as far as the step goes, or up to the first solid in the way.
		static void Move (Rigidbody2D body, List<Collider2D> solids) {
			List<Collider2D> own = solids.Where(c => c.gameObject == body.gameObject).ToList();
			List<Collider2D> others = solids.Where(c => c.gameObject != body.gameObject).ToList();
			Vector2 velocity = body.velocity;
			Vector3[] steps = { new Vector3(velocity.x * Time.deltaTime, 0f, 0f), new Vector3(0f, velocity.y * Time.deltaTime, 0f) };
			for (int axis = 0; axis < 2; axis++) {
				Vector3 step = steps[axis];
				if (step.x == 0f && step.y == 0f) continue;
				// Solids it already overlaps do not hold it back, so it can move out of them.
				List<Collider2D> inWay = others.Where(o => !own.Any(c => Overlap(c, o, new Vector3()))).ToList();
				Func<float, bool> free = t => !own.Any(c => inWay.Any(o => Overlap(c, o, step * t)));
				if (free(1f)) {
					body.transform.position += step;
					continue;
				}
				float low = 0f, high = 1f;
				for (int i = 0; i < 20; i++) {
					float middle = (low + high) / 2f;
					if (free(middle)) low = middle; else high = middle;
				}
				body.transform.position += step * low;
				velocity = axis == 0 ? new Vector2(0f, velocity.y) : new Vector2(velocity.x, 0f);
			}
			body.velocity = velocity;
		}

		static bool Overlap (Collider2D a, Collider2D b, Vector3 shiftA) {
			Vector3 pa = a.transform.position + shiftA, pb = b.transform.position;
			if (a is CircleCollider2D && b is CircleCollider2D) {
				float reach = ((CircleCollider2D)a).radius + ((CircleCollider2D)b).radius - Gap;
				return (pa.x - pb.x) * (pa.x - pb.x) + (pa.y - pb.y) * (pa.y - pb.y) < reach * reach;
			}
			if (a is CircleCollider2D) return CircleBox(pa, ((CircleCollider2D)a).radius, pb, ((BoxCollider2D)b).size);
			if (b is CircleCollider2D) return CircleBox(pb, ((CircleCollider2D)b).radius, pa, ((BoxCollider2D)a).size);
			Vector2 sa = ((BoxCollider2D)a).size, sb = ((BoxCollider2D)b).size;
			return Math.Abs(pa.x - pb.x) < (sa.x + sb.x) / 2f - Gap && Math.Abs(pa.y - pb.y) < (sa.y + sb.y) / 2f - Gap;
		}

		static bool CircleBox (Vector3 centre, float radius, Vector3 boxCentre, Vector2 size) {
			float dx = Math.Max(Math.Abs(centre.x - boxCentre.x) - size.x / 2f, 0f);
			float dy = Math.Max(Math.Abs(centre.y - boxCentre.y) - size.y / 2f, 0f);
			float reach = radius - Gap;
			return dx * dx + dy * dy < reach * reach;
		}
	}
}
