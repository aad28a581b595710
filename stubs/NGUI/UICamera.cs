// Stand-in for NGUI's UICamera (NGUI not available here): the selected object and the OnPress/OnClick messages of the device's clicks and touches.
using UnityEngine;

// The device calls Click for `click NAME`, Press(go) for `press NAME`, Press(position) when a finger goes down and Release when
// it lifts. A touch hits the active object on the UI layer (5) with an enabled collider whose widget
// rectangle (width x height around its position) holds the point; a collider with no widget on its
// object (the UI Root's) covers the whole screen below every widget.
public static class UICamera
{
	public static GameObject selectedObject;

	static GameObject mPressed;
	static bool mNamed;

	// Press and release on go; false (nothing sent) when Press(go) is.
	public static bool Click(GameObject go)
	{
		if (!Press(go)) return false;
		Release(go);
		return true;
	}

	// Press on go, held until Release; false (nothing sent) when go is inactive or has no enabled collider, which NGUI could not hit.
	public static bool Press(GameObject go)
	{
		Collider c = go != null ? go.GetComponent<Collider>() : null;
		if (c == null || !c.enabled || !go.activeInHierarchy) return false;
		Press(go, true);
		return true;
	}

	public static void Press(Vector2 screenPos) { Press(Hit(screenPos), false); }

	// The finger lifts where it last was (on the object pressed by name): OnPress(false) to the pressed object, then OnClick when still over it.
	public static void Release() { Release(mNamed ? mPressed : Hit(Input.mousePosition)); }

	static void Press(GameObject go, bool named)
	{
		mPressed = selectedObject = go;
		mNamed = named;
		if (go != null) go.SendMessage("OnPress", true);
	}

	static void Release(GameObject over)
	{
		GameObject go = mPressed;
		mPressed = null;
		if (go == null) return;
		go.SendMessage("OnPress", false);
		if (go == over) go.SendMessage("OnClick");
	}

	static GameObject Hit(Vector2 screenPos)
	{
		Camera cam = NGUITools.FindCameraForLayer(5);
		if (cam == null) return null;
		Vector3 p = cam.ScreenToWorldPoint(screenPos);
		GameObject root = null;
		foreach (Collider c in Object.FindObjectsOfType<Collider>())
		{
			GameObject go = c.gameObject;
			if (!c.enabled || go.layer != 5) continue;
			UIWidget w = go.GetComponent<UIWidget>();
			if (w == null) { if (root == null) root = go; continue; }
			Vector3 l = go.transform.InverseTransformPoint(p);
			if (Mathf.Abs(l.x) <= w.width * 0.5f && Mathf.Abs(l.y) <= w.height * 0.5f) return go;
		}
		return root;
	}
}
