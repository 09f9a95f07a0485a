using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test is a fresh launch of a program through the example's runner, with its own
/// PlayerPrefs file and the console captured; no script may throw.
/// </summary>
public abstract class Play : IDisposable
{
	readonly string prefs = Path.Combine (Path.GetTempPath (), "prefs-" + Guid.NewGuid () + ".txt");
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter output = new StringWriter ();

	protected Play ()
	{
		Environment.SetEnvironmentVariable ("UNITY_PLAYERPREFS", prefs);
		Console.SetOut (output);
		keyListener.canBack = true;
	}

	protected void Prefs (params string[] lines)
	{
		File.WriteAllLines (prefs, lines);
	}

	protected static void Run (params string[] commands)
	{
		foreach (string command in commands)
			Runner.Execute (command);
	}

	// The active object of that name or path, else an inactive one.
	protected static GameObject Obj (string nameOrPath)
	{
		return Engine.Find (nameOrPath) ?? Engine.Objects.FirstOrDefault (o => o.name == nameOrPath || Engine.PathOf (o) == nameOrPath);
	}

	protected static T Get<T> (string nameOrPath) where T : Component
	{
		return Engine.Find (nameOrPath).GetComponent<T> ();
	}

	public void Dispose ()
	{
		Console.SetOut (console);
		int errors = Engine.Errors;
		Engine.Reset ();
		File.Delete (prefs);
		Assert.True (errors == 0, output.ToString ());
	}
}
