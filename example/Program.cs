// The engine's part, and no more: builds the scenes, runs frames and feeds input, one command a
// line from standard input. `dotnet run --project example -- bowling|arrow|demo [--android]`
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Main sets up the chosen program through Start, then reads standard input a line at a time and
/// hands each line to Execute until input ends or the engine is quitting. Start resets the engine
/// before registering scenes, because Reset empties the scene table. It then loads the first scene
/// and runs one frame, so Starts have run before any command. Execute splits a line into words and
/// maps the first word to frames, messages, input, reflective calls or a text dump of the object
/// tree.
/// </summary>
public static class Runner
{
	public static void Start (string program, bool android)
	{
		Engine.Reset (program);
		Application.platform = android ? RuntimePlatform.Android : RuntimePlatform.WindowsEditor;
		Scenes.Register ();
		// InitialScene is the bowling program's first scene, and an unregistered name throws
		// KeyNotFoundException from the scene table.
		Engine.Load (program == "bowling" ? "InitialScene" : program);
		Engine.Frame ();
	}

	public static void Execute (string line)
	{
		// A quoted run keeps its spaces and loses its quotes, so send "a b" Tap gives the words
		// send, a b and Tap. A missing word later throws, and Main prints the error.
		List<string> words = Regex.Matches (line, "\"[^\"]*\"|\\S+").Select (m => m.Value.Trim ('"')).ToList ();
		if (words.Count == 0)
			return;
		switch (words [0]) {
		case "frames":
			// Stops early once a frame starts the quit, so frames 100 may run fewer frames.
			for (int i = int.Parse (words [1]); i > 0 && !Engine.Quitting; i--)
				Engine.Frame ();
			break;
		case "send":
			// Without a fourth word no value is sent, so only a method taking no parameter is
			// chosen.
			Engine.Send (words [1], words [2], words.Count > 3 ? Argument (words [3]) : null);
			break;
		case "key":
			// The name must match a KeyCode member exactly in case, or Enum.Parse throws.
			Input.Hold ((KeyCode)Enum.Parse (typeof(KeyCode), words [1]), 1);
			break;
		case "hold":
			Input.Hold ((KeyCode)Enum.Parse (typeof(KeyCode), words [1]), int.Parse (words [2]));
			break;
		case "touch":
			Input.Swipe (Number (words [1]), int.Parse (words [2]));
			break;
		case "gui":
			GUI.Click (Number (words [1]), Number (words [2]));
			break;
		case "call":
			Call (words [1], words.Skip (2).ToArray ());
			break;
		case "show":
			Show ();
			break;
		default:
			Console.WriteLine ("unknown command: " + words [0]);
			break;
		}
	}

	/// <summary>A message's argument: true and false are bools (OnApplicationPause), the rest strings.</summary>
	static object Argument (string word)
	{
		bool flag;
		// TryParse ignores case, so True and FALSE are bools too.
		return bool.TryParse (word, out flag) ? (object)flag : word;
	}

	static float Number (string word)
	{
		// Invariant culture keeps the dot as the decimal separator on any locale, so 0.5 reads as
		// one half.
		return float.Parse (word, CultureInfo.InvariantCulture);
	}

	/// <summary>A static call of the game's code, with string, number or bool arguments.</summary>
	static void Call (string target, string[] args)
	{
		// Splits at the last dot, so Ns.Type.Run gives type Ns.Type and method Run; a target with
		// no dot makes Substring throw.
		int dot = target.LastIndexOf ('.');
		// Only types in the assembly holding Sg are searched, and an unknown name throws rather
		// than giving null.
		Type type = typeof(Sg).Assembly.GetType (target.Substring (0, dot), true);
		foreach (MethodInfo m in type.GetMethods (BindingFlags.Public | BindingFlags.Static).Where (m => m.Name == target.Substring (dot + 1))) {
			ParameterInfo[] ps = m.GetParameters ();
			if (ps.Length != args.Length)
				continue;
			try {
				// A FormatException, as for abc into an int, moves on to the next overload with
				// that name and count. Other exceptions reach Main.
				object[] values = ps.Select ((p, i) => Convert.ChangeType (args [i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray ();
				object result = m.Invoke (null, values);
				// A null result prints an empty line.
				if (m.ReturnType != typeof(void))
					Console.WriteLine (result);
				return;
			} catch (FormatException) {
			}
		}
		Console.WriteLine ("no such call: " + target + " with " + args.Length + " arguments");
	}

	/// <summary>The screen as text: active objects with their text, clips and sounds, then PlayerPrefs.</summary>
	public static void Show ()
	{
		Console.WriteLine ("scene " + Engine.LoadedLevel + ", frame " + Engine.frameCount + ", time scale " + Time.timeScale);
		foreach (GameObject root in Engine.Objects.Where (o => o.transform.parent == null))
			Show (root);
		Console.WriteLine ("prefs: " + string.Join (" ", PlayerPrefs.All.Select (p => p.Key + "=" + p.Value)));
	}

	static void Show (GameObject go)
	{
		// An inactive object hides its whole subtree, since the recursion below is skipped too.
		if (!go.activeSelf)
			return;
		string line = Engine.PathOf (go) + " " + go.transform.position;
		tk2dTextMesh text = go.GetComponent<tk2dTextMesh> ();
		tk2dBaseSprite sprite = go.GetComponent<tk2dBaseSprite> ();
		tk2dSpriteAnimator anim = go.GetComponent<tk2dSpriteAnimator> ();
		if (text != null)
			line += " text \"" + text.text + "\"";
		// Shows the name from the collection, or the bare id when there is none. A sprite with
		// neither is left out.
		if (sprite != null && (sprite.Collection != null || sprite.spriteId != 0))
			line += " sprite " + (sprite.Collection != null ? sprite.Collection.spriteNames [sprite.spriteId] : sprite.spriteId.ToString ());
		// The format 0.# keeps at most one decimal, so 90 shows as 90 and 12.34 as 12.3.
		if (go.transform.eulerAngles.z != 0f)
			line += " angle " + go.transform.eulerAngles.z.ToString ("0.#", CultureInfo.InvariantCulture);
		if (anim != null && anim.CurrentClip != null)
			line += " playing " + anim.CurrentClip.name;
		foreach (AudioSource source in Engine.ComponentsOf (go).OfType<AudioSource> ())
			if (source.isPlaying && source.clip != null)
				line += " sound " + source.clip.name + (source.mute ? " (muted)" : "");
		Console.WriteLine (line);
		for (int i = 0; i < go.transform.childCount; i++)
			Show (go.transform.GetChild (i).gameObject);
	}

	public static void Main (string[] args)
	{
		Console.OutputEncoding = System.Text.Encoding.UTF8;
		Start (args.Length > 0 ? args [0] : "bowling", args.Contains ("--android"));
		string line;
		// An exception from one command is printed, and the next line is still read.
		while (!Engine.Quitting && (line = Console.ReadLine ()) != null) {
			try {
				Execute (line);
			} catch (Exception e) {
				Console.WriteLine ("error: " + e.Message);
			}
		}
		// Quit returns at once if a command already quit, so OnApplicationQuit is sent only once.
		Engine.Quit ();
		Console.WriteLine ("(application quit)");
	}
}
