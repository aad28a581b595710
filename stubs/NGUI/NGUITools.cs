// Stand-in for NGUI's NGUITools (NGUI not available here): adding children and sprites, clearing children, finding the UI camera.
using UnityEngine;

public static class NGUITools
{
	// A new empty child, or a copy of prefab ("prefab(Clone)", its Awake already run), under parent, on parent's layer, with an identity local transform.
	public static GameObject AddChild(GameObject parent) { return Place(new GameObject(), parent); }
	public static GameObject AddChild(GameObject parent, GameObject prefab) { return Place(Object.Instantiate(prefab), parent); }

	static GameObject Place(GameObject go, GameObject parent)
	{
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		go.layer = parent.layer;
		return go;
	}

	// A child named "Sprite" under parent holding a UISprite of that sprite name (atlas and depth only matter to drawing).
	public static UISprite AddSprite(GameObject parent, UIAtlas atlas, string spriteName, int depth)
	{
		GameObject go = AddChild(parent);
		go.name = "Sprite";
		UISprite sprite = go.AddComponent<UISprite>();
		sprite.spriteName = spriteName;
		return sprite;
	}

	// Detaches every child and destroys it (at the end of the frame).
	public static void DestroyChildren(Transform t)
	{
		while (t.childCount != 0)
		{
			Transform child = t.GetChild(0);
			child.parent = null;
			Object.Destroy(child.gameObject);
		}
	}

	// The first active camera whose culling mask holds layer.
	public static Camera FindCameraForLayer(int layer)
	{
		foreach (Camera cam in Object.FindObjectsOfType<Camera>())
			if ((cam.cullingMask & (1 << layer)) != 0) return cam;
		return null;
	}
}
