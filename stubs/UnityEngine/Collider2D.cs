// Stand-in for Unity's Collider2D, CircleCollider2D and BoxCollider2D (engine not available here): shapes for Physics2D's overlap tests and raycasts.
using System;

namespace UnityEngine
{
	public abstract class Collider2D : Behaviour
	{
		public bool isTrigger;

		// world shape, refreshed by Shape(): centre, axis (cos, sin), half size (box), radius (circle)
		internal float cx, cy, cos, sin, hx, hy, r;

		internal void Shape()
		{
			Vector3 v3_Scale = transform.lossyScale, v3_Pos = transform.position;
			float f_angle = transform.eulerAngles.z * MathF.PI / 180f;
			cx = v3_Pos.x; cy = v3_Pos.y;
			cos = MathF.Cos(f_angle); sin = MathF.Sin(f_angle);
			Size(MathF.Abs(v3_Scale.x), MathF.Abs(v3_Scale.y));
		}

		internal abstract void Size(float sx, float sy);

		// distance along the unit ray (dx, dy) to this shape: 0 when the origin is inside, < 0 when missed
		internal float Cast(float ox, float oy, float dx, float dy)
		{
			float px = ox - cx, py = oy - cy;
			if (this is CircleCollider2D)
			{
				float b = px * dx + py * dy, c = px * px + py * py - r * r;
				if (c <= 0f) return 0f;
				float disc = b * b - c;
				return (disc < 0f || b > 0f) ? -1f : -b - MathF.Sqrt(disc);
			}
			float[] o = { px * cos + py * sin, -px * sin + py * cos }, d = { dx * cos + dy * sin, -dx * sin + dy * cos }, h = { hx, hy };
			float t0 = 0f, t1 = float.MaxValue;
			for (int k = 0; k < 2; k++)
			{
				if (MathF.Abs(d[k]) < 1e-9f) { if (MathF.Abs(o[k]) > h[k]) return -1f; continue; }
				float a = (-h[k] - o[k]) / d[k], b = (h[k] - o[k]) / d[k];
				t0 = MathF.Max(t0, MathF.Min(a, b));
				t1 = MathF.Min(t1, MathF.Max(a, b));
				if (t0 > t1) return -1f;
			}
			return t0;
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal override void Size(float sx, float sy) { r = MathF.Max(radius, 0f) * MathF.Max(sx, sy); hx = hy = 0f; }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1f, 1f);
		internal override void Size(float sx, float sy) { hx = size.x * sx / 2f; hy = size.y * sy / 2f; r = 0f; }
	}
}
