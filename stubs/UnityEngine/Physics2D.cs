// Stand-in for Unity's Physics2D, RaycastHit2D, Collision2D and ContactPoint2D (engine not available here): overlap tests each fixed step, trigger/collision messages, raycasts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public struct ContactPoint2D
	{
		public Vector2 normal;	// from the other collider toward the receiver
	}

	public class Collision2D
	{
		public GameObject gameObject;	// the other object
		public ContactPoint2D[] contacts;
	}

	public static class Physics2D
	{
		// pairs overlapping at the last step -> whether the pair is a trigger pair
		internal static Dictionary<(Collider2D, Collider2D), bool> pairs = new Dictionary<(Collider2D, Collider2D), bool>();

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			RaycastHit2D hit = new RaycastHit2D();
			float len = MathF.Sqrt(direction.x * direction.x + direction.y * direction.y), best = distance;
			foreach (Collider2D c in Object.FindObjectsOfType<Collider2D>())
			{
				if (!c.enabled || (layerMask & 1 << c.gameObject.layer) == 0) continue;
				c.Shape();
				float t = c.Cast(origin.x, origin.y, direction.x / len, direction.y / len);
				if (t >= 0f && t <= best) { best = t; hit.collider = c; }
			}
			return hit;
		}

		// One fixed step: MovePosition targets, overlaps, push-outs, then the messages.
		internal static void Simulate()
		{
			foreach (KeyValuePair<Rigidbody2D, Vector2> kv in Rigidbody2D.moves)
				if (kv.Key && kv.Key.gameObject.activeInHierarchy) kv.Key.Place(kv.Value);
			Rigidbody2D.moves.Clear();

			List<Collider2D> cs = new List<Collider2D>();
			List<Rigidbody2D> rbs = new List<Rigidbody2D>();
			foreach (Collider2D c in Object.FindObjectsOfType<Collider2D>())
				if (c.enabled) { c.Shape(); cs.Add(c); rbs.Add(c.GetComponentInParent<Rigidbody2D>()); }

			Dictionary<(Collider2D, Collider2D), bool> now = new Dictionary<(Collider2D, Collider2D), bool>();
			List<(Collider2D a, Collider2D b, bool enter, float nx, float ny)> hits = new List<(Collider2D, Collider2D, bool, float, float)>();
			for (int i = 0; i < cs.Count; i++)
				for (int j = i + 1; j < cs.Count; j++)
				{
					Rigidbody2D ra = rbs[i], rb = rbs[j];
					if (!ra && !rb || ra == rb) continue;	// a body needed; one body's own colliders never meet
					Collider2D a = cs[i], b = cs[j];
					float nx, ny, depth = Overlap(a, b, out nx, out ny);
					if (depth <= 0f) continue;
					bool trig = a.isTrigger || b.isTrigger;
					now[(a, b)] = trig;
					hits.Add((a, b, !pairs.ContainsKey((a, b)) && !pairs.ContainsKey((b, a)), nx, ny));
					if (trig) continue;
					float share = ra && rb ? depth / 2f : depth;	// the moving body is pushed out of what it hit
					if (ra) Push(ra, a, nx * share, ny * share);
					if (rb) Push(rb, b, -nx * share, -ny * share);
				}

			foreach (var h in hits)
			{
				bool trig = now[(h.a, h.b)];
				string s_Msg = trig ? (h.enter ? "OnTriggerEnter2D" : "OnTriggerStay2D") : (h.enter ? "OnCollisionEnter2D" : "OnCollisionStay2D");
				Send(h.a, s_Msg, trig ? (object)h.b : Hit(h.b, h.nx, h.ny));
				Send(h.b, s_Msg, trig ? (object)h.a : Hit(h.a, -h.nx, -h.ny));
			}
			foreach (KeyValuePair<(Collider2D, Collider2D), bool> kv in pairs)
			{
				(Collider2D a, Collider2D b) = kv.Key;
				if (!kv.Value || now.ContainsKey((a, b)) || now.ContainsKey((b, a))) continue;
				Send(a, "OnTriggerExit2D", b);
				Send(b, "OnTriggerExit2D", a);
			}
			pairs = now;
		}

		static void Push(Rigidbody2D rb, Collider2D c, float x, float y)
		{
			rb.transform.position += new Vector3(x, y, 0f);
			c.cx += x; c.cy += y;
		}

		static Collision2D Hit(Collider2D other, float nx, float ny)
		{
			return new Collision2D { gameObject = other.gameObject, contacts = new ContactPoint2D[] { new ContactPoint2D { normal = new Vector2(nx, ny) } } };
		}

		// to the collider's object and to its body's object when that differs; destroyed or inactive ones get nothing
		static void Send(Collider2D c, string s_Msg, object arg)
		{
			if (!c || !c.gameObject.activeInHierarchy) return;
			c.gameObject.SendMessage(s_Msg, arg);
			Rigidbody2D rb = c.GetComponentInParent<Rigidbody2D>();
			if (rb && rb.gameObject != c.gameObject) rb.gameObject.SendMessage(s_Msg, arg);
		}

		// Penetration depth (<= 0: apart) and the unit normal (nx, ny) pointing from b toward a; one of the
		// two is a circle (the only boxes are the walls, which have no body).
		static float Overlap(Collider2D a, Collider2D b, out float nx, out float ny)
		{
			if (a is CircleCollider2D) return Round(a, b, out nx, out ny);
			float d = Round(b, a, out nx, out ny); nx = -nx; ny = -ny; return d;
		}

		// circle a against b (a circle is a box of zero size, so this serves circle-circle too)
		static float Round(Collider2D a, Collider2D b, out float nx, out float ny)
		{
			float dx = a.cx - b.cx, dy = a.cy - b.cy;
			float lx = dx * b.cos + dy * b.sin, ly = -dx * b.sin + dy * b.cos;
			float ex = lx - Math.Clamp(lx, -b.hx, b.hx), ey = ly - Math.Clamp(ly, -b.hy, b.hy);
			float d = MathF.Sqrt(ex * ex + ey * ey), depth = a.r + b.r;
			if (d > 0f) { ex /= d; ey /= d; depth -= d; }
			else if (b.hx - MathF.Abs(lx) < b.hy - MathF.Abs(ly)) { ex = lx < 0f ? -1f : 1f; depth += b.hx - MathF.Abs(lx); }
			else { ey = ly < 0f ? -1f : 1f; depth += b.hy - MathF.Abs(ly); }
			nx = ex * b.cos - ey * b.sin;
			ny = ex * b.sin + ey * b.cos;
			return depth;
		}
	}
}
