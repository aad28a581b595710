// Stand-in for Unity's Resources, TextAsset and SceneManager, with the loader of the XML views (prefabs, scenes) (engine not available here).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace UnityEngine
{
	public class TextAsset : Object { public string text; }

	// Files under <output>/Resources: <path>.prefab views, <path>.xml text; art.txt lists the art placeholders.
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
		static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }
		static List<string> art;
		static List<string> Art
		{
			get
			{
				if (art == null) art = File.ReadAllLines(Path.Combine(Root, "art.txt")).Select(l => l.Trim()).Where(l => l.Length > 0).ToList();
				return art;
			}
		}

		// The game loads only prefabs untyped.
		public static Object Load(string path) { return Load(path, typeof(GameObject)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		internal static Object Load(string path, Type t)
		{
			string key = t.Name + ":" + path, file = Path.Combine(Root, path);
			Object o;
			if (cache.TryGetValue(key, out o)) return o;
			if (t == typeof(GameObject)) o = File.Exists(file + ".prefab") ? View.LoadPrefab(file + ".prefab") : null;
			else if (t == typeof(TextAsset)) o = File.Exists(file + ".xml") ? new TextAsset { text = File.ReadAllText(file + ".xml") } : null;
			else if (Art.Contains(path)) { o = (Object)Activator.CreateInstance(t, true); o.name = path.Substring(path.LastIndexOf('/') + 1); }
			if (o != null) cache[key] = o;
			return o;
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			// A missing folder makes Directory.GetFiles throw DirectoryNotFoundException here,
			// where Unity's LoadAll returns an empty array.
			if (typeof(T) == typeof(GameObject))
				return Directory.GetFiles(Path.Combine(Root, path), "*.prefab").Select(f => Path.GetFileNameWithoutExtension(f)).OrderBy(n => n, StringComparer.Ordinal)
					.Select(n => Load<T>(path + "/" + n)).ToArray();
			return Art.Where(a => a.LastIndexOf('/') == path.Length && a.StartsWith(path + "/")).Select(a => Load<T>(a)).ToArray();
		}
	}

	// Builds the XML views (CONTRACT "Views"): <GameObject name components tag layer member="value"...>.
	internal static class View
	{
		static Dictionary<string, Type> types;
		static readonly string[] special = { "name", "components", "tag", "layer" };

		internal static GameObject LoadPrefab(string file) { return Build(XDocument.Load(file).Root, null); }

		internal static void LoadScene(int index)
		{
			string file = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Scenes"), index + "_*.xml")[0];
			List<GameObject> tops = XDocument.Load(file).Root.Elements("GameObject").Select(e => Build(e, null)).ToList();
			foreach (GameObject g in tops) Engine.Join(g);
			foreach (GameObject g in tops) Engine.Activate(g);
		}

		static GameObject Build(XElement e, Transform parent)
		{
			bool was = Engine.building;
			Engine.building = true;
			GameObject g = new GameObject((string)e.Attribute("name"));
			if (parent != null) g.transform.SetParent(parent, false);
			if (e.Attribute("tag") != null) g.tag = (string)e.Attribute("tag");
			if (e.Attribute("layer") != null) g.layer = (int)e.Attribute("layer");
			foreach (string n in ((string)e.Attribute("components") ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
				Engine.AddComponent(g, TypeOf(n));
			foreach (XAttribute a in e.Attributes())
			{
				string member = a.Name.LocalName, only = null;
				if (special.Contains(member)) continue;
				int dot = member.IndexOf('.');
				if (dot > 0) { only = member.Substring(0, dot); member = member.Substring(dot + 1); }
				foreach (Component c in g.comps)
					if (only == null || c.GetType().Name == only) Set(c, member, a.Value);
			}
			foreach (XElement c in e.Elements("GameObject")) Build(c, g.transform);
			Engine.building = was;
			return g;
		}

		static Type TypeOf(string name)
		{
			if (types == null)
			{
				types = new Dictionary<string, Type>();
				foreach (Type t in typeof(View).Assembly.GetTypes())
					if (typeof(Component).IsAssignableFrom(t) && !types.ContainsKey(t.Name)) types[t.Name] = t;
			}
			return types[name];
		}

		// The public field or property of that name, if the component has one; an asset-typed one takes "res:<path>".
		static void Set(Component c, string name, string value)
		{
			FieldInfo f = c.GetType().GetField(name);
			PropertyInfo p = f == null ? c.GetType().GetProperty(name) : null;
			if (f == null && p == null) return;
			Type t = f != null ? f.FieldType : p.PropertyType;
			object v = typeof(Object).IsAssignableFrom(t) ? Resources.Load(value.Substring(4), t) : Parse(t, value);
			if (f != null) f.SetValue(c, v); else p.SetValue(c, v);
		}

		static object Parse(Type t, string s)
		{
			if (t == typeof(string)) return s;
			if (t.IsPrimitive) return Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
			if (t == typeof(Vector2) || t == typeof(Vector3))
			{
				float[] n = s.Split(',').Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
				return t == typeof(Vector2) ? (object)new Vector2(n[0], n[1]) : new Vector3(n[0], n[1], n[2]);
			}
			// Types made from a plain value (ObscuredInt from int, ObscuredFloat from float).
			MethodInfo mi = t.GetMethods(BindingFlags.Public | BindingFlags.Static).First(m => m.Name == "op_Implicit" && m.ReturnType == t);
			return mi.Invoke(null, new[] { Parse(mi.GetParameters()[0].ParameterType, s) });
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
