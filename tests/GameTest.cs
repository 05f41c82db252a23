using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a reset engine, the game's statics at their start values and an empty PlayerPrefs folder,
/// then drives the host's scenes with the host's own commands.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string data = Directory.CreateTempSubdirectory("rambo").FullName;

	protected GameTest()
	{
		Engine.Reset();
		Engine.DataPath = data;
		Engine.Output = s => { };
		UnityEngine.Random.seed = 7;
		ResetGame();
		Scenes.Register();
	}

	static List<KeyValuePair<FieldInfo, object>> startValues;

	/// <summary>
	/// The game's statics as at a new start: the values they took at the first start of this process (on empty prefs),
	/// then RamboState's load of the saved progress, as its static constructor does.
	/// </summary>
	protected static void ResetGame()
	{
		if (startValues == null)
		{
			startValues = new List<KeyValuePair<FieldInfo, object>>();
			foreach (Type t in typeof(RamboState).Assembly.GetTypes())
			{
				RuntimeHelpers.RunClassConstructor(t.TypeHandle);
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsLiteral && !f.IsInitOnly) startValues.Add(new KeyValuePair<FieldInfo, object>(f, Copy(f.GetValue(null))));
			}
		}
		foreach (KeyValuePair<FieldInfo, object> kv in startValues) kv.Key.SetValue(null, Copy(kv.Value));
		LoadInfo.loadInfo();
	}

	static object Copy(object v) { return v is Array a ? a.Clone() : v; }

	/// <summary>The next start of the app on the same data: a fresh engine, then the saved prefs read back.</summary>
	protected void Restart(string scene)
	{
		Engine.Reset();
		Engine.DataPath = data;
		ResetGame();
		Engine.LoadScene(scene);
	}

	protected static void Run(params string[] commands)
	{
		foreach (string c in commands) Host.Run(c);
	}

	protected static GameObject Get(string name) { return Engine.FindAny(name); }
	protected static T Get<T>(string name) where T : Component { return Engine.FindAny(name).GetComponent<T>(); }
	protected static string Text(string name) { return Get<dfLabel>(name).Text; }
	protected static bool Logged(string line) { return Engine.Log.Contains(line); }
	protected static int Count(string line) { return Engine.Log.FindAll(l => l == line).Count; }

	public void Dispose()
	{
		Engine.Reset();
		Directory.Delete(data, true);
	}
}
