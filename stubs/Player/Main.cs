// Stand-in for the Unity player (host): loads scene 0 and runs frames; the device reads its commands from standard input.
using System;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Engine.LoadScene(0);
		Engine.Frame();
		string s_line;
		while (!Engine.QuitRequested && (s_line = Console.ReadLine()) != null)
			if (Device.Command(s_line)) break;
	}
}

// The device: wait S, click NAME, touch X Y, move X Y, release, key K, screen, quit.
public static class Device
{
	// Returns true on quit.
	public static bool Command(string s_line)
	{
		string[] a = s_line.Trim().Split(new[] { ' ', '\t' }, 2, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) return false;
		string s_arg = a.Length > 1 ? a[1].Trim() : "";
		switch (a[0])
		{
			case "wait": Engine.Run(F(s_arg, 0)); break;
			case "click": Click(s_arg); Engine.Frame(); break;
			case "touch": Engine.Touch(F(s_arg, 0), F(s_arg, 1)); Engine.Frame(); break;
			case "move": Engine.Move(F(s_arg, 0), F(s_arg, 1)); Engine.Frame(); break;
			case "release": Engine.Release(); Engine.Frame(); break;
			case "key":
				KeyCode k = (KeyCode)Enum.Parse(typeof(KeyCode), s_arg);
				Engine.Key(k, true); Engine.Frame();
				Engine.Key(k, false); Engine.Frame();
				break;
			case "screen": Console.Write(Screen()); break;
			case "quit": return true;
			default: Console.WriteLine("device: unknown command " + a[0]); break;
		}
		return false;
	}

	static float F(string s, int i) { return float.Parse(s.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[i], CultureInfo.InvariantCulture); }

	// NGUI's press, release and click on the named active object (UICamera.Click of the NGUI replacement).
	static void Click(string s_name)
	{
		GameObject go = GameObject.Find(s_name);
		if (go == null) { Console.WriteLine("device: no active object " + s_name); return; }
		MethodInfo mi = typeof(Engine).Assembly.GetType("UICamera").GetMethod("Click", new[] { typeof(GameObject) });
		mi.Invoke(null, new object[] { go });
	}

	// The active objects, indented by depth, with each UILabel's text.
	public static string Screen()
	{
		StringBuilder sb = new StringBuilder("--- screen\n");
		foreach (GameObject go in Engine.ActiveObjects())
		{
			int i_depth = 0;
			for (Transform t = go.transform.parent; t != null; t = t.parent) i_depth++;
			sb.Append(' ', i_depth * 2).Append(go.name);
			foreach (Component c in go.GetComponents<Component>())
				if (c.GetType().Name == "UILabel")
				{
					PropertyInfo pi = c.GetType().GetProperty("text");
					sb.Append(" \"").Append(pi != null ? pi.GetValue(c) : c.GetType().GetField("text").GetValue(c)).Append('"');
				}
			sb.Append('\n');
		}
		return sb.ToString();
	}
}
