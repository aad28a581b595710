// Stand-in for Unity's Rigidbody2D (engine not available here): a plain body moved by code; no gravity, forces or spin.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public bool freezeRotation;	// no angular motion here anyway
		// MovePosition targets, applied by Physics2D.Simulate at the next fixed step
		internal static readonly Dictionary<Rigidbody2D, Vector2> moves = new Dictionary<Rigidbody2D, Vector2>(ReferenceEqualityComparer.Instance);

		public Vector2 position
		{
			get { return transform.position; }
			set { Place(value); }
		}

		// degrees, about z
		public float rotation
		{
			get { return transform.eulerAngles.z; }
			set { transform.rotation = Quaternion.Euler(0f, 0f, value); }
		}

		public void MovePosition(Vector2 v2_Pos) { moves[this] = v2_Pos; }

		internal void Place(Vector2 v2_Pos) { transform.position = new Vector3(v2_Pos.x, v2_Pos.y, transform.position.z); }
	}
}
