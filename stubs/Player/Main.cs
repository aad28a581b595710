// Stand-in for the Unity player (host): loads scene 0 and runs frames; the device reads its commands from standard input.
using System;
using System.Globalization;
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

// The device: wait S, click NAME, press NAME, touch X Y, move X Y, release, key K, focus 0/1, screen, quit.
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
			case "press":
				if (!UICamera.Press(GameObject.Find(s_arg))) Console.WriteLine("device: cannot press " + s_arg);
				Engine.Frame();
				break;
			case "touch":
				Engine.Touch(F(s_arg, 0), F(s_arg, 1));
				UICamera.Press(new Vector2(F(s_arg, 0), F(s_arg, 1)));
				Engine.Frame();
				break;
			case "move": Engine.Move(F(s_arg, 0), F(s_arg, 1)); Engine.Frame(); break;
			case "release": Engine.Release(); UICamera.Release(); Engine.Frame(); break;
			case "key":
				KeyCode k = (KeyCode)Enum.Parse(typeof(KeyCode), s_arg);
				Engine.Key(k, true); Engine.Frame();
				Engine.Key(k, false); Engine.Frame();
				break;
			case "focus": Engine.Focus(s_arg == "1"); Engine.Frame(); break;
			case "screen": Console.Write(Screen()); break;
			case "quit": return true;
			default: Console.WriteLine("device: unknown command " + a[0]); break;
		}
		return false;
	}

	static float F(string s, int i) { return float.Parse(s.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[i], CultureInfo.InvariantCulture); }

	// NGUI's press, release and click on the named active object.
	static void Click(string s_name)
	{
		if (!UICamera.Click(GameObject.Find(s_name))) Console.WriteLine("device: cannot click " + s_name);
	}

	// The active objects, indented by depth, with each UILabel's text; a widget at alpha 0, or under one, is marked (hidden).
	public static string Screen()
	{
		StringBuilder sb = new StringBuilder("--- screen\n");
		foreach (GameObject go in Engine.ActiveObjects())
		{
			int i_depth = 0;
			for (Transform t = go.transform.parent; t != null; t = t.parent) i_depth++;
			sb.Append(' ', i_depth * 2).Append(go.name);
			UILabel l = go.GetComponent<UILabel>();
			if (l != null) sb.Append(" \"").Append(l.text).Append('"');
			if (go.GetComponent<UIWidget>() != null && Hidden(go.transform)) sb.Append(" (hidden)");
			sb.Append('\n');
		}
		return sb.ToString();
	}

	static bool Hidden(Transform t)
	{
		for (; t != null; t = t.parent)
		{
			UIWidget w = t.GetComponent<UIWidget>();
			if (w != null && w.alpha <= 0f) return true;
		}
		return false;
	}
}
