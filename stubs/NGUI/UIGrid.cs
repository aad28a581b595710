// Stand-in for NGUI's UIGrid and UIScrollView (NGUI not available here): the grid lays out its children; nothing drags the scroll view here.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Reposition puts the active children in cells sorted by name (the scripts sort cards by renaming
/// them), left to right then down (Horizontal) or down then right (Vertical), maxPerLine per line
/// (0: one line).
/// </summary>
public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;

	public void Reposition()
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++)
			if (transform.GetChild(i).gameObject.activeSelf) list.Add(transform.GetChild(i));
		int x = 0, y = 0;
		foreach (Transform t in list.OrderBy(c => c.name, StringComparer.Ordinal))
		{
			float z = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal ? new Vector3(cellWidth * x, -cellHeight * y, z) : new Vector3(cellWidth * y, -cellHeight * x, z);
			if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
		}
	}
}

/// <summary>Nothing drags the view here, so it never leaves its start and has no scroll bars: both calls have nothing to move.</summary>
public class UIScrollView : MonoBehaviour
{
	public void ResetPosition() {}

	public void UpdatePosition() {}
}
