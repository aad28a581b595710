using System.Reflection;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SceneManagement;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game started in this process as the player starts it (scene 0, then the device's commands),
/// on a save folder of its own. Restart() starts it again on the same folder, as a new run would:
/// the engine and the game's static state are set back first.
/// </summary>
public sealed class GameRun : IDisposable
{
	public readonly string Dir;
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;
	int read;

	public GameRun(string dir = null)
	{
		Dir = dir ?? Directory.CreateTempSubdirectory("game-test-").FullName;
		Console.SetOut(output);
		Restart();
	}

	public void Restart()
	{
		// Reflection does not run a type initializer twice: the static fields are cleared and the initializer called directly.
		foreach (Type t in typeof(Engine).Assembly.GetTypes())
			if (!t.IsGenericTypeDefinition && (t.Namespace == null || !t.Namespace.StartsWith("UnityEngine")))
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
				if (t.TypeInitializer != null) unsafe { ((delegate*<void>)t.TypeInitializer.MethodHandle.GetFunctionPointer())(); }
			}
		Engine.Reset();
		Engine.DataPath = Dir;
		Engine.LoadScene(0);
		Engine.Frame();
	}

	/// <summary>Runs device commands (wait, click, touch, key, ...) and returns what was printed meanwhile.</summary>
	public string Do(params string[] lines)
	{
		foreach (string line in lines)
			if (Device.Command(line)) break;
		string s = output.ToString().Substring(read);
		read += s.Length;
		return s;
	}

	public string Screen() { return Device.Screen(); }

	/// <summary>The warning, the logo and a tap: on to Title.</summary>
	public void ToTitle()
	{
		Do("wait 6", "touch 100 100", "release", "wait 4");
		Assert.Equal(1, Scene());
	}

	/// <summary>Title after the first play (the tutorial done), on this run's save folder.</summary>
	public void ToPlainTitle()
	{
		ToTitle();
		ObscuredPrefs.SetBool("FirstPlay", false);
		Restart();
		ToTitle();
	}

	public static int Scene() { return SceneManager.GetActiveScene().buildIndex; }

	public static string Label(string s_path) { return GameObject.Find(s_path).GetComponent<UILabel>().text; }

	/// <summary>A TEXT_DATA text as a label shows it.</summary>
	public static string Text(int i_textNo, string s_language = "English")
	{
		return Util.Other.S_FindText(DataManager.XNL_TextNodeList, "NO", i_textNo, "KEYNO", 0, s_language).Replace("%n", "\n");
	}

	public void Dispose()
	{
		Console.SetOut(console);
		try { Directory.Delete(Dir, true); } catch (IOException) { }
	}
}
