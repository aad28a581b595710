// Stand-in for NGUI's UIGrid and UIScrollView (NGUI not available here): the grid lays out its children; nothing drags the scroll view here.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// Reposition puts the active children in one row of 200-wide cells, sorted by name (the scripts
// sort cards by renaming them).
public class UIGrid : MonoBehaviour
{
	public void Reposition()
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++)
			if (transform.GetChild(i).gameObject.activeSelf) list.Add(transform.GetChild(i));
		int x = 0;
		foreach (Transform t in list.OrderBy(c => c.name, StringComparer.Ordinal))
			t.localPosition = new Vector3(200f * x++, 0f, t.localPosition.z);
	}
}

// Nothing drags the view here, so it never leaves its start and has no scroll bars: both calls have nothing to move.
public class UIScrollView : MonoBehaviour
{
	public void ResetPosition() {}

	public void UpdatePosition() {}
}
