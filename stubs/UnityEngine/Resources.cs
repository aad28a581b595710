// Stand-in for Unity's Resources, TextAsset and SceneManager, with the loader of the XML views (prefabs, scenes) (engine not available here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class TextAsset : Object { public string text; }

	// Files under <output>/Resources: <path>.prefab views, .xml/.txt text; art.txt lists the art placeholders.
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
		static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }
		static List<string> art;
		static List<string> Art
		{
			get
			{
				string f = Path.Combine(Root, "art.txt");
				if (art == null) art = File.Exists(f) ? File.ReadAllLines(f).Select(l => l.Trim()).Where(l => l.Length > 0).ToList() : new List<string>();
				return art;
			}
		}

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		internal static Object Load(string path, Type t)
		{
			string key = t.Name + ":" + path;
			Object o;
			if (cache.TryGetValue(key, out o)) return o;
			string file = Path.Combine(Root, path);
			if (t == typeof(Object) || t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
			{
				if (File.Exists(file + ".prefab")) o = t == typeof(GameObject) || t == typeof(Object) ? (Object)Prefab(path) : View.Get(Prefab(path), t);
			}
			if (o == null && (t == typeof(Object) || t == typeof(TextAsset)))
			{
				string f = File.Exists(file + ".xml") ? file + ".xml" : File.Exists(file + ".txt") ? file + ".txt" : null;
				if (f != null) o = new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(f) };
			}
			if (o == null && t != typeof(Object) && t != typeof(GameObject) && t != typeof(TextAsset) && Art.Contains(path))
			{
				string name = path.Substring(path.LastIndexOf('/') + 1);
				if (typeof(Component).IsAssignableFrom(t))
				{
					bool was = Engine.building; Engine.building = true;
					try { o = Engine.AddComponent(new GameObject(name), t); } finally { Engine.building = was; }
				}
				else { o = (Object)Activator.CreateInstance(t, true); o.name = name; }
			}
			if (o != null) cache[key] = o;
			return o;
		}
		static GameObject Prefab(string path)
		{
			Object o;
			if (!cache.TryGetValue("prefab:" + path, out o)) cache["prefab:" + path] = o = View.LoadPrefab(Path.Combine(Root, path + ".prefab"));
			return (GameObject)o;
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			if (typeof(T) == typeof(GameObject))
			{
				string dir = Path.Combine(Root, path);
				if (!Directory.Exists(dir)) return new T[0];
				return Directory.GetFiles(dir, "*.prefab").Select(f => Path.GetFileNameWithoutExtension(f)).OrderBy(n => n, StringComparer.Ordinal)
					.Select(n => Load<T>(path + "/" + n)).ToArray();
			}
			return Art.Where(a => a.LastIndexOf('/') == path.Length && a.StartsWith(path + "/")).Select(a => Load<T>(a)).ToArray();
		}
	}

	// Builds the XML views (CONTRACT "Views"): <GameObject name components tag layer active member="value"...>.
	internal static class View
	{
		static Dictionary<string, Type> types;
		static readonly string[] special = { "name", "components", "tag", "layer", "active" };

		internal static Component Get(GameObject g, Type t)
		{
			foreach (Component c in g.comps) if (t.IsInstanceOfType(c)) return c;
			return null;
		}

		internal static GameObject LoadPrefab(string file)
		{
			List<Action<Func<string, GameObject>>> refs = new List<Action<Func<string, GameObject>>>();
			GameObject root = Build(XDocument.Load(file).Root, null, refs);
			Func<string, GameObject> find = p => p == "" || p == "." ? root : Go(root.transform.Find(p));
			foreach (var r in refs) r(find);
			return root;
		}

		internal static void LoadScene(int index)
		{
			string file = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Scenes"), index + "_*.xml").FirstOrDefault();
			if (file == null) { Debug.LogError("No scene view for build index " + index); return; }
			List<Action<Func<string, GameObject>>> refs = new List<Action<Func<string, GameObject>>>();
			List<GameObject> tops = XDocument.Load(file).Root.Elements("GameObject").Select(e => Build(e, null, refs)).ToList();
			Func<string, GameObject> find = p =>
			{
				int i = p.IndexOf('/');
				GameObject top = tops.FirstOrDefault(g => g.name == (i < 0 ? p : p.Substring(0, i)));
				return i < 0 || top == null ? top : Go(top.transform.Find(p.Substring(i + 1)));
			};
			foreach (var r in refs) r(find);
			foreach (GameObject g in tops) Engine.Join(g);
			foreach (GameObject g in tops) Engine.Activate(g);
		}

		static GameObject Go(Transform t) { return t == null ? null : t.gameObject; }

		static GameObject Build(XElement e, Transform parent, List<Action<Func<string, GameObject>>> refs)
		{
			bool was = Engine.building;
			Engine.building = true;
			try
			{
				GameObject g = new GameObject((string)e.Attribute("name") ?? "GameObject");
				if (parent != null) g.transform.SetParent(parent, false);
				if (e.Attribute("tag") != null) g.tag = (string)e.Attribute("tag");
				if (e.Attribute("layer") != null) g.layer = (int)e.Attribute("layer");
				if (e.Attribute("active") != null) g.b_active = (bool)e.Attribute("active");
				foreach (string n in ((string)e.Attribute("components") ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
				{
					Type t = TypeOf(n);
					if (t == null) Debug.LogError("View: no component type " + n);
					else if (t != typeof(Transform)) Engine.AddComponent(g, t);
				}
				foreach (XAttribute a in e.Attributes())
				{
					string member = a.Name.LocalName, only = null;
					if (special.Contains(member)) continue;
					int dot = member.IndexOf('.');
					if (dot > 0) { only = member.Substring(0, dot); member = member.Substring(dot + 1); }
					bool any = false;
					foreach (Component c in g.comps)
					{
						if (only != null && c.GetType().Name != only) continue;
						MemberInfo m = (MemberInfo)c.GetType().GetField(member) ?? c.GetType().GetProperty(member);
						if (m == null) continue;
						any = true;
						Set(c, m, a.Value, refs);
					}
					if (!any) Debug.LogError("View: no member " + a.Name + " on " + g.name);
				}
				foreach (XElement c in e.Elements("GameObject")) Build(c, g.transform, refs);
				return g;
			}
			finally { Engine.building = was; }
		}

		static Type TypeOf(string name)
		{
			if (types == null)
			{
				types = new Dictionary<string, Type>();
				foreach (Type t in typeof(View).Assembly.GetTypes())
					if (typeof(Component).IsAssignableFrom(t) && !types.ContainsKey(t.Name)) types[t.Name] = t;
			}
			Type r;
			return types.TryGetValue(name, out r) ? r : null;
		}

		static void Set(Component c, MemberInfo m, string value, List<Action<Func<string, GameObject>>> refs)
		{
			FieldInfo f = m as FieldInfo;
			Type t = f != null ? f.FieldType : ((PropertyInfo)m).PropertyType;
			Action<object> set = v => { if (f != null) f.SetValue(c, v); else ((PropertyInfo)m).SetValue(c, v); };
			try
			{
				if (IsRef(t)) refs.Add(find => set(Ref(t, value, find)));
				else set(Parse(t, value));
			}
			catch (Exception e) { Debug.LogError("View: " + m.Name + "=\"" + value + "\" on " + c.name + ": " + e.Message); }
		}

		static Type Elem(Type t)
		{
			if (t.IsArray) return t.GetElementType();
			return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
		}

		static bool IsRef(Type t) { Type e = Elem(t); return typeof(Object).IsAssignableFrom(e ?? t); }

		static object List(Type t, string s, Func<string, object> item)
		{
			Type e = Elem(t);
			string[] parts = s.Length == 0 ? new string[0] : s.Split(';');
			IList l = t.IsArray ? (IList)Array.CreateInstance(e, parts.Length) : (IList)Activator.CreateInstance(t);
			for (int i = 0; i < parts.Length; i++) { object v = item(parts[i]); if (t.IsArray) l[i] = v; else l.Add(v); }
			return l;
		}

		static object Ref(Type t, string s, Func<string, GameObject> find)
		{
			if (Elem(t) != null) return List(t, s, x => Ref(Elem(t), x, find));
			if (s.StartsWith("res:")) return Resources.Load(s.Substring(4), t);
			GameObject g = find(s);
			if (g == null) { Debug.LogError("View: no object at path " + s); return null; }
			return t == typeof(GameObject) ? g : (object)Get(g, t);
		}

		static object Parse(Type t, string s)
		{
			if (t == typeof(string)) return s;
			if (Elem(t) != null) return List(t, s, x => Parse(Elem(t), x));
			if (t.IsEnum) return Enum.Parse(t, s);
			if (t.IsPrimitive) return Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
			float[] n = t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Color)
				? s.Split(',').Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray() : null;
			if (t == typeof(Vector2)) return new Vector2(n[0], n[1]);
			if (t == typeof(Vector3)) return new Vector3(n[0], n[1], n.Length > 2 ? n[2] : 0);
			if (t == typeof(Color)) return new Color(n[0], n[1], n[2], n.Length > 3 ? n[3] : 1);
			// Types made from a plain value (e.g. ObscuredInt from int).
			foreach (MethodInfo mi in t.GetMethods(BindingFlags.Public | BindingFlags.Static))
			{
				if (mi.Name != "op_Implicit" || mi.ReturnType != t) continue;
				Type pt = mi.GetParameters()[0].ParameterType;
				if (pt.IsPrimitive || pt == typeof(string)) return mi.Invoke(null, new[] { Parse(pt, s) });
			}
			throw new NotSupportedException("cannot parse " + t.Name);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() { return new Scene { buildIndex = Engine.activeScene }; }
		// The load happens at the end of a frame once allowSceneActivation is true.
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
		{
			AsyncOperation op = new AsyncOperation { sceneIndex = sceneBuildIndex };
			Engine.pendingLoad = op;
			return op;
		}
	}
}

namespace UnityEngine.UI { }
