// Stand-in for the Unity engine's player loop: object registry, messages, coroutines, frames (engine not available here).
//
// Internal API for the start (stubs/Player), NGUI and tests:
//   Engine.Reset()                  destroy every object (DontDestroyOnLoad too), clear time, input, coroutines,
//                                   resource cache, physics contacts, pending scene load; reload PlayerPrefs.
//   Engine.DataPath                 get/set Application.persistentDataPath (set reloads PlayerPrefs).
//   Engine.LoadScene(i)             build scene i now (what Unity does at start); Engine.Frame() runs one frame
//                                   (1/60 s); Engine.Run(seconds) runs frames, stopping early on Application.Quit.
//   Engine.QuitRequested            set by Application.Quit.
//   Engine.ActiveObjects()          active scene objects, depth first from the roots.
//   Engine.Key(k, down)             key goes down (down=true) or up for the next frame.
//   Engine.Touch(x, y) / Move(x, y) / Release()   one finger (fingerId 0), also seen as mouse button 0.
// Frame order: Start of new behaviours; fixed steps (FixedUpdate, Physics2D.Simulate, WaitForFixedUpdate
// coroutines); Start; Update; coroutines; LateUpdate; audio; WaitForEndOfFrame; Destroy; scene load; input ages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Nothing runs on its own: all work happens on the calling thread when Frame or Run is called,
	/// and game time stands still between calls. Messages are looked up by name through reflection
	/// and cached per type. Update, FixedUpdate and LateUpdate are bound once as delegates when a
	/// behaviour registers, so they are called only if they return void and take no argument. The
	/// registry lists drop destroyed objects, behaviours and finished coroutines only at the end of
	/// a frame or on a scene load.
	/// </summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static bool building;
		internal static AsyncOperation pendingLoad;
		internal static int frameCount, tick, activeScene;
		internal static double time, fixedTime;
		public static bool QuitRequested;

		public static string DataPath
		{
			get { return Application.persistentDataPath; }
			set { Application.s_dataPath = value; PlayerPrefs.Load(); }
		}

		public static void Reset()
		{
			foreach (GameObject g in objects) { g.destroyed = true; foreach (Component c in g.comps) c.destroyed = true; }
			objects.Clear(); behaviours.Clear(); pendingStart.Clear(); routines.Clear(); pendingDestroy.Clear();
			pendingLoad = null; frameCount = 0; tick = 0; time = 0; fixedTime = 0; activeScene = 0;
			QuitRequested = false; Time.deltaTime = 1f / 60f; Time.inFixed = false;
			Input.Clear(); Resources.cache.Clear(); AudioSource.playing.Clear(); Physics2D.pairs.Clear(); Rigidbody2D.moves.Clear();
			PlayerPrefs.Load();
		}

		internal static IEnumerable<GameObject> Live()
		{
			for (int i = 0; i < objects.Count; i++) if (!objects[i].destroyed) yield return objects[i];
		}

		public static IEnumerable<GameObject> ActiveObjects()
		{
			List<GameObject> l = new List<GameObject>();
			foreach (GameObject g in Live()) if (g.transform.parent == null) Walk(g, l);
			return l;
		}
		static void Walk(GameObject g, List<GameObject> l)
		{
			if (!g.activeSelf) return;
			l.Add(g);
			foreach (Transform t in g.transform.children) Walk(t.gameObject, l);
		}

		// ---- messages ----
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static MethodInfo Method(Type t, string name)
		{
			MethodInfo m;
			if (methods.TryGetValue((t, name), out m)) return m;
			for (Type b = t; m == null && b != typeof(MonoBehaviour) && b != null; b = b.BaseType)
				foreach (MethodInfo mi in b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length <= 1) { m = mi; break; }
			methods[(t, name)] = m;
			return m;
		}

		// Calls the message if the behaviour has it; exceptions are logged.
		internal static void Call(MonoBehaviour mb, string name, object arg)
		{
			MethodInfo m = Method(mb.GetType(), name);
			if (m == null) return;
			try
			{
				object r = m.Invoke(mb, m.GetParameters().Length == 0 ? null : new object[] { arg });
				if (r is IEnumerator) mb.StartCoroutine((IEnumerator)r);
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			catch (Exception e) { Debug.LogException(e); }
		}

		static Action Act(MonoBehaviour mb, string name)
		{
			MethodInfo m = Method(mb.GetType(), name);
			if (m == null || m.ReturnType != typeof(void) || m.GetParameters().Length != 0) return null;
			return (Action)m.CreateDelegate(typeof(Action), mb);
		}

		static void Safe(Action a)
		{
			try { a(); } catch (Exception e) { Debug.LogException(e); }
		}

		// ---- lifecycle ----
		internal static Component AddComponent(GameObject g, Type t)
		{
			Component c = (Component)Activator.CreateInstance(t, true);
			c.go = g;
			g.comps.Add(c);
			// Serialized public arrays and lists start empty, not null.
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public))
				if (f.GetValue(c) == null && (f.FieldType.IsArray || (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))))
					f.SetValue(c, f.FieldType.IsArray ? Array.CreateInstance(f.FieldType.GetElementType(), 0) : Activator.CreateInstance(f.FieldType));
			if (g.inScene)
			{
				Register(c);
				if (c is MonoBehaviour && g.activeInHierarchy) Wake((MonoBehaviour)c);
			}
			return c;
		}

		static void Register(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null) return;
			mb.a_update = Act(mb, "Update"); mb.a_fixedUpdate = Act(mb, "FixedUpdate"); mb.a_lateUpdate = Act(mb, "LateUpdate");
			behaviours.Add(mb);
		}

		// Awake (first time) and OnEnable of a behaviour on an active object.
		static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake", null); }
			if (mb.b_enabled && !mb.destroyed && mb.go.activeInHierarchy) Enable(mb);
		}
		static void Enable(MonoBehaviour mb)
		{
			Call(mb, "OnEnable", null);
			if (!mb.started && !mb.queued) { mb.queued = true; pendingStart.Add(mb); }
		}

		// The subtree of g entered or left the active state.
		internal static void ActiveChanged(GameObject g, bool was)
		{
			if (!g.inScene || g.destroyed || g.activeInHierarchy == was) return;
			if (was) Deactivate(g); else Activate(g);
		}
		internal static void Activate(GameObject g)
		{
			if (!g.activeInHierarchy || g.destroyed) return;
			foreach (Component c in g.comps.ToArray())
				if (c is MonoBehaviour && !c.destroyed && g.activeInHierarchy) Wake((MonoBehaviour)c);
			foreach (Transform t in g.transform.children.ToArray()) Activate(t.gameObject);
		}
		static void Deactivate(GameObject g)
		{
			foreach (Transform t in g.transform.children.ToArray()) if (t.gameObject.activeSelf) Deactivate(t.gameObject);
			foreach (Component c in g.comps.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || !mb.awoken) continue;
				mb.StopAllCoroutines();
				if (mb.b_enabled) Call(mb, "OnDisable", null);
			}
		}
		internal static void EnabledChanged(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null || !mb.go.inScene || !mb.awoken || !mb.go.activeInHierarchy) return;
			if (mb.b_enabled) Enable(mb); else Call(mb, "OnDisable", null);
		}

		internal static void DestroyNow(Object o)
		{
			if ((object)o == null || o.destroyed) return;
			GameObject g = o as GameObject;
			if (g != null)
			{
				if (g.inScene && g.activeInHierarchy) Deactivate(g);
				Kill(g);
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
				return;
			}
			Component c = o as Component;
			if (c == null) { o.destroyed = true; return; }
			// Destroying a Transform is silently ignored; Unity refuses it too, but logs an error.
			if (c is Transform) return;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && mb.awoken)
			{
				mb.StopAllCoroutines();
				if (mb.b_enabled && c.go.activeInHierarchy) Call(mb, "OnDisable", null);
				Call(mb, "OnDestroy", null);
			}
			c.destroyed = true;
			c.go.comps.Remove(c);
		}
		static void Kill(GameObject g)
		{
			foreach (Transform t in g.transform.children.ToArray()) Kill(t.gameObject);
			foreach (Component c in g.comps.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.awoken) { mb.StopAllCoroutines(); Call(mb, "OnDestroy", null); }
				c.destroyed = true;
			}
			g.destroyed = true;
		}

		// ---- Instantiate ----
		internal static Object Clone(Object original, bool place, Vector3 pos, Quaternion rot)
		{
			// Only GameObjects can be cloned here; Unity's Instantiate also takes a component and
			// returns that component of the copy.
			GameObject src = (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			building = true;
			GameObject copy = CopyTree(src, map);
			building = false;
			copy.name = src.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> kv in map)
				if (kv.Key is Component && !(kv.Key is Transform)) CopyFields(kv.Key, kv.Value, map);
			if (place) { copy.transform.position = pos; copy.transform.rotation = rot; }
			Enter(copy);
			return copy;
		}
		static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(src.name);
			g.tag = src.tag; g.layer = src.layer; g.b_active = src.b_active;
			map[src] = g; map[src.transform] = g.transform;
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localRotation = src.transform.localRotation;
			g.transform.localScale = src.transform.localScale;
			foreach (Component c in src.comps)
			{
				if (c is Transform) continue;
				// ShallowCopy carries over every field, private and non-serialized ones too,
				// whereas Unity's Instantiate copies only serialized fields.
				Component n = (Component)c.ShallowCopy();
				n.go = g; n.destroyed = false;
				MonoBehaviour mb = n as MonoBehaviour;
				if (mb != null) { mb.awoken = mb.started = mb.queued = false; mb.routines = new List<Coroutine>(); }
				g.comps.Add(n);
				map[c] = n;
			}
			foreach (Transform t in src.transform.children)
				CopyTree(t.gameObject, map).transform.SetParent(g.transform, false);
			return g;
		}
		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = to.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(from), n = Remap(v, map);
					if (!ReferenceEquals(v, n)) f.SetValue(to, n);
				}
		}
		static object Remap(object v, Dictionary<Object, Object> map)
		{
			Object o = v as Object;
			if ((object)o != null) { Object n; return map.TryGetValue(o, out n) ? n : v; }
			Array a = v as Array;
			if (a != null)
			{
				Array na = (Array)a.Clone();
				if (!a.GetType().GetElementType().IsValueType)
					for (int i = 0; i < na.Length; i++) na.SetValue(Remap(na.GetValue(i), map), i);
				return na;
			}
			if (v != null && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				IList nl = (IList)Activator.CreateInstance(v.GetType());
				foreach (object x in (IList)v) nl.Add(Remap(x, map));
				return nl;
			}
			return v;
		}

		// A built (not yet in-scene) tree joins the scene: registered, then Awake/OnEnable where active.
		internal static void Enter(GameObject g)
		{
			Join(g);
			Activate(g);
		}
		internal static void Join(GameObject g)
		{
			g.inScene = true;
			objects.Add(g);
			foreach (Component c in g.comps) Register(c);
			foreach (Transform t in g.transform.children) Join(t.gameObject);
		}

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = mb, routine = routine };
			if (mb.destroyed || !mb.go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!");
				c.done = true;
				return c;
			}
			if (mb.routines.Count > 16) mb.routines.RemoveAll(x => x.done);
			mb.routines.Add(c);
			routines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (!more || c.done)
			{
				c.done = true;
				// The coroutine waiting for this one goes on at once, as in Unity.
				if (c.waiter != null && !c.waiter.done && c.waiter.wait == c) Step(c.waiter);
				return;
			}
			object y = c.routine.Current;
			c.frame = frameCount; c.tick = tick;
			WaitForSeconds w = y as WaitForSeconds;
			if (w != null) c.until = Time.time + w.seconds;
			if (y is IEnumerator) y = StartCoroutine(c.owner, (IEnumerator)y);
			if (y is Coroutine) ((Coroutine)y).waiter = c;
			c.wait = y;
		}

		// phase 0: after a fixed step, 1: after Update, 2: end of frame.
		static void Resume(int phase)
		{
			int t = ++tick;
			foreach (Coroutine c in routines.ToArray())
			{
				if (c.done || c.tick >= t) continue;
				object y = c.wait;
				bool ready;
				if (phase == 0) ready = y is WaitForFixedUpdate;
				else if (phase == 2) ready = y is WaitForEndOfFrame;
				else if (c.frame >= frameCount || y is WaitForFixedUpdate || y is WaitForEndOfFrame) ready = false;
				else if (y is WaitForSeconds) ready = Time.time >= c.until - 1e-4;
				else if (y is Coroutine) ready = ((Coroutine)y).done;
				else if (y is CustomYieldInstruction)
				{
					try { ready = !((CustomYieldInstruction)y).keepWaiting; }
					catch (Exception e) { Debug.LogException(e); c.done = true; continue; }
				}
				else ready = true;
				if (ready) Step(c);
			}
		}

		// ---- frames ----
		static void RunStarts()
		{
			for (int n = 0; n < 100 && pendingStart.Count > 0; n++)
			{
				bool any = false;
				foreach (MonoBehaviour mb in pendingStart.ToArray())
				{
					if (mb.destroyed) { pendingStart.Remove(mb); continue; }
					if (!mb.b_enabled || !mb.go.activeInHierarchy) continue;
					pendingStart.Remove(mb);
					mb.queued = false; mb.started = true; any = true;
					Call(mb, "Start", null);
				}
				if (!any) break;
			}
		}

		static bool Runs(MonoBehaviour mb) { return !mb.destroyed && mb.started && mb.b_enabled && mb.go.activeInHierarchy; }

		public static void Frame()
		{
			frameCount++;
			// Game time is counted, not measured: frame n is at n/60 s however long it took,
			// unlike Unity. With fixedDeltaTime 0.02, frame 1 (0.0167 s) runs no fixed step and
			// frames 2 to 6 run one each, reaching 0.1 s; the 1e-9 lets the sixth step land
			// despite rounding.
			time = frameCount / 60.0;
			RunStarts();
			while (fixedTime + Time.fixedDeltaTime <= time + 1e-9)
			{
				fixedTime += Time.fixedDeltaTime;
				Time.inFixed = true; Time.deltaTime = Time.fixedDeltaTime;
				foreach (MonoBehaviour mb in behaviours.ToArray()) if (mb.a_fixedUpdate != null && Runs(mb)) Safe(mb.a_fixedUpdate);
				Physics2D.Simulate();
				Resume(0);
				Time.inFixed = false;
			}
			Time.deltaTime = 1f / 60f;
			RunStarts();
			foreach (MonoBehaviour mb in behaviours.ToArray()) if (mb.a_update != null && Runs(mb)) Safe(mb.a_update);
			Resume(1);
			foreach (MonoBehaviour mb in behaviours.ToArray()) if (mb.a_lateUpdate != null && Runs(mb)) Safe(mb.a_lateUpdate);
			AudioSource.Advance(Time.deltaTime);
			Resume(2);
			for (int i = 0; i < pendingDestroy.Count; i++) DestroyNow(pendingDestroy[i]);
			pendingDestroy.Clear();
			if (pendingLoad != null)
			{
				AsyncOperation op = pendingLoad;
				// An asynchronous load finishes within one frame: progress jumps straight to 0.9,
				// the value Unity holds while allowSceneActivation is false, and it stays there
				// after the scene loads, where Unity reports 1 when done.
				op.progress = 0.9f;
				if (op.allowSceneActivation) { pendingLoad = null; LoadScene(op.sceneIndex); }
			}
			objects.RemoveAll(g => g.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
			routines.RemoveAll(c => c.done);
			Input.Age();
		}

		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round(seconds * 60); n > 0 && !QuitRequested; n--) Frame();
		}

		// ---- scenes ----
		public static void LoadScene(int index)
		{
			foreach (GameObject g in objects.ToArray())
				if (!g.destroyed && g.transform.parent == null && !g.keep) DestroyNow(g);
			objects.RemoveAll(g => g.destroyed);
			activeScene = index;
			View.LoadScene(index);
		}

		// ---- device input ----
		public static void Key(KeyCode k, bool down) { Input.SetKey(k, down); }
		public static void Touch(float x, float y) { Input.SetTouch(TouchPhase.Began, x, y); }
		public static void Move(float x, float y) { Input.SetTouch(TouchPhase.Moved, x, y); }
		public static void Release() { Input.SetTouch(TouchPhase.Ended, float.NaN, float.NaN); }
		// The app loses or regains the focus: OnApplicationFocus to the running behaviours.
		public static void Focus(bool focus) { foreach (MonoBehaviour mb in behaviours.ToArray()) if (Runs(mb)) Call(mb, "OnApplicationFocus", focus); }
	}
}
