// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour, Transform (engine not available here).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class HideInInspector : Attribute { }

	public class Object
	{
		string s_name;
		internal bool destroyed;
		public virtual string name { get { return s_name; } set { s_name = value; } }
		internal Object ShallowCopy() { return (Object)MemberwiseClone(); }

		// Unity's null: a destroyed object equals null.
		public static bool operator ==(Object a, Object b)
		{
			bool an = (object)a == null, bn = (object)b == null;
			if (an || bn) return (an || a.destroyed) && (bn || b.destroyed);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }

		public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original, false, default(Vector3), default(Quaternion)); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Engine.Clone(original, true, position, rotation); }
		public static void Destroy(Object obj) { if (obj != null) Engine.pendingDestroy.Add(obj); }
		/// <summary>
		/// Throws InvalidCastException when given a component here, while Unity also accepts a
		/// component and keeps that component's object.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj) { ((GameObject)obj).keep = true; }
		/// <summary>
		/// Here and in FindObjectsOfType only components are searched, so asking for GameObject
		/// finds nothing, while Unity can return game objects too.
		/// </summary>
		public static Object FindObjectOfType(Type t)
		{
			foreach (GameObject g in Engine.Live())
				if (g.activeInHierarchy) foreach (Component c in g.comps) if (t.IsInstanceOfType(c)) return c;
			return null;
		}
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> l = new List<T>();
			foreach (GameObject g in Engine.Live())
				if (g.activeInHierarchy) foreach (Component c in g.comps) if (c is T) l.Add((T)(object)c);
			return l.ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> comps = new List<Component>();
		internal bool b_active = true, inScene, keep;
		readonly Transform tr;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			tr = new Transform();
			tr.go = this;
			comps.Add(tr);
			if (!Engine.building) { inScene = true; Engine.objects.Add(this); }
		}
		public Transform transform { get { return tr; } }
		public bool activeSelf { get { return b_active; } }
		public bool activeInHierarchy { get { return b_active && (tr.p == null || tr.p.go.activeInHierarchy); } }
		public void SetActive(bool value)
		{
			if (value == b_active) return;
			bool was = activeInHierarchy;
			b_active = value;
			Engine.ActiveChanged(this, was);
		}
		public bool CompareTag(string t) { return tag == t; }
		public T AddComponent<T>() where T : Component { return (T)Engine.AddComponent(this, typeof(T)); }
		public T GetComponent<T>() { foreach (Component c in comps) if (c is T) return (T)(object)c; return default(T); }
		public T[] GetComponents<T>() { List<T> l = new List<T>(); foreach (Component c in comps) if (c is T) l.Add((T)(object)c); return l.ToArray(); }
		public T GetComponentInChildren<T>() { T[] a = GetComponentsInChildren<T>(); return a.Length > 0 ? a[0] : default(T); }
		public T[] GetComponentsInChildren<T>() { List<T> l = new List<T>(); Collect(this, l); return l.ToArray(); }
		static void Collect<T>(GameObject g, List<T> l)
		{
			if (!g.activeInHierarchy) return;
			foreach (Component c in g.comps) if (c is T) l.Add((T)(object)c);
			foreach (Transform t in g.tr.children) Collect(t.go, l);
		}
		public T GetComponentInParent<T>()
		{
			for (Transform t = tr; t != null; t = t.p)
				if (t.go.activeInHierarchy) { T c = t.go.GetComponent<T>(); if (c != null) return c; }
			return default(T);
		}
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in comps.ToArray())
				if (c is MonoBehaviour && !c.destroyed) Engine.Call((MonoBehaviour)c, methodName, value);
		}

		// Active scene objects by name, or by path "a/b".
		public static GameObject Find(string name)
		{
			// In Unity a leading '/' marks a root object; here it splits into an empty first
			// segment that a parent's name must match, so a root object given as "/a" is not
			// found.
			string[] seg = name.Split('/');
			foreach (GameObject g in Engine.Live())
			{
				if (g.name != seg[seg.Length - 1] || !g.activeInHierarchy) continue;
				Transform t = g.tr;
				int i = seg.Length - 2;
				for (; i >= 0; i--) { t = t.p; if (t == null || t.go.name != seg[i]) break; }
				if (i < 0) return g;
			}
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		/// <summary>
		/// Still returns the object after the component is destroyed, where Unity throws
		/// MissingReferenceException, as transform below does.
		/// </summary>
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { if (destroyed) throw new MissingReferenceException("The object of type '" + GetType().Name + "' has been destroyed."); return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public bool CompareTag(string t) { return go.tag == t; }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
		public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }
	}

	public class Behaviour : Component
	{
		internal bool b_enabled = true;
		public bool enabled
		{
			get { return b_enabled; }
			set { if (b_enabled != value) { b_enabled = value; Engine.EnabledChanged(this); } }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, queued;
		internal List<Coroutine> routines = new List<Coroutine>();
		internal Action a_update, a_fixedUpdate, a_lateUpdate;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public void StopAllCoroutines() { foreach (Coroutine c in routines) c.done = true; routines.Clear(); }
		/// <summary>
		/// Runs as a coroutine here, so StopAllCoroutines also cancels a pending Invoke; in Unity
		/// it does not, and only CancelInvoke does.
		/// </summary>
		public void Invoke(string methodName, float time) { StartCoroutine(InvokeLater(methodName, time)); }
		IEnumerator InvokeLater(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Engine.Call(this, methodName, null);
		}
	}

	public class Transform : Component
	{
		internal Transform p;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 v3_pos, v3_scale = Vector3.one;
		Quaternion q_rot = Quaternion.identity;

		public Vector3 localPosition { get { return v3_pos; } set { v3_pos = value; } }
		public Quaternion localRotation { get { return q_rot; } set { q_rot = value; } }
		public Vector3 localScale { get { return v3_scale; } set { v3_scale = value; } }
		public Vector3 position
		{
			get { return p == null ? v3_pos : p.TransformPoint(v3_pos); }
			set { v3_pos = p == null ? value : p.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return p == null ? q_rot : p.rotation * q_rot; }
			set { q_rot = p == null ? value : Quaternion.Inverse(p.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return p == null ? v3_scale : Vector3.Scale(p.lossyScale, v3_scale); } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
		public Vector3 TransformPoint(Vector3 v)
		{
			Vector3 r = v3_pos + q_rot * Vector3.Scale(v3_scale, v);
			return p == null ? r : p.TransformPoint(r);
		}
		public Vector3 InverseTransformPoint(Vector3 v)
		{
			Vector3 r = Quaternion.Inverse(q_rot) * ((p == null ? v : p.InverseTransformPoint(v)) - v3_pos);
			return new Vector3(Div(r.x, v3_scale.x), Div(r.y, v3_scale.y), Div(r.z, v3_scale.z));
		}
		static float Div(float a, float b) { return b == 0 ? 0 : a / b; }
		public void Translate(Vector3 v) { position += TransformDirection(v); }

		public Transform parent { get { return p; } set { SetParent(value, true); } }
		public void SetParent(Transform parent, bool worldPositionStays)
		{
			if (parent == p) return;
			bool was = go.activeInHierarchy;
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			if (p != null) p.children.Remove(this);
			p = parent;
			if (p != null) p.children.Add(this);
			if (worldPositionStays)
			{
				position = pos; rotation = rot;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			Engine.ActiveChanged(go, was);
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public void DetachChildren() { foreach (Transform t in children.ToArray()) t.parent = null; }
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string s in path.Split('/'))
			{
				Transform n = null;
				foreach (Transform c in t.children) if (c.go.name == s) { n = c; break; }
				if (n == null) return null;
				t = n;
			}
			return t;
		}
		public Transform FindChild(string path) { return Find(path); }
	}
}
