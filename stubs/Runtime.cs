// Stand-in for Unity's runtime services and value types: time, input, application, player
// preferences, random numbers, logging, IMGUI buttons, colliders, renderers, audio and textures.
// Input, GUI clicks and the platform are fed by the host; nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using StbImageWriteSharp;

namespace UnityEngine
{
	public static class Time
	{
		static float scale = 1f;
		public static float time { get; private set; }
		public static float timeScale { get { return scale; } set { scale = value; } }
		public static float deltaTime { get { return Engine.FrameTime * scale; } }

		internal static void Reset ()
		{
			scale = 1f;
			time = 0f;
		}

		internal static void Advance ()
		{
			time += deltaTime;
		}
	}

	public enum KeyCode { A, D, Escape }

	public enum TouchPhase { Moved }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	/// <summary>Keys and a finger, held for the frames that the host asks.</summary>
	public static class Input
	{
		static readonly Dictionary<KeyCode, int> held = new Dictionary<KeyCode, int> ();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode> ();
		static float swipe;
		static int swipeFrames;

		public static void Hold (KeyCode key, int frames)
		{
			held [key] = frames;
			down.Add (key);
		}

		public static void Swipe (float dx, int frames)
		{
			swipe = dx;
			swipeFrames = frames;
		}

		public static bool GetKey (KeyCode key)
		{
			return held.ContainsKey (key);
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return down.Contains (key);
		}

		public static int touchCount { get { return swipeFrames > 0 ? 1 : 0; } }

		/// <summary>
		/// The index is ignored here and a Moved touch with the host's swipe is always returned,
		/// even when touchCount is 0; Unity returns the touch at that index.
		/// </summary>
		public static Touch GetTouch (int index)
		{
			return new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2 (swipe, 0f) };
		}

		internal static void EndFrame ()
		{
			down.Clear ();
			foreach (KeyCode k in held.Keys.ToList ())
				if (--held [k] <= 0)
					held.Remove (k);
			swipeFrames--;
		}

		internal static void Reset ()
		{
			held.Clear ();
			down.Clear ();
			swipeFrames = 0;
		}
	}

	public enum RuntimePlatform { WindowsEditor, Android, IPhonePlayer, WP8Player }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
		public static string dataPath = Path.Combine (Directory.GetCurrentDirectory (), "Assets");

		/// <summary>The scene is built at the end of the frame.</summary>
		public static void LoadLevel (string name)
		{
			Engine.levelToLoad = name;
		}

		public static void Quit ()
		{
			Engine.Quit ();
		}
	}

	/// <summary>Kept in a small file for each application, as on a phone; UNITY_PLAYERPREFS names another.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int> ();
		static string path;

		internal static void Open (string application)
		{
			path = Environment.GetEnvironmentVariable ("UNITY_PLAYERPREFS")
				?? Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "playerprefs-" + application + ".txt");
			values.Clear ();
			if (File.Exists (path))
				foreach (string line in File.ReadAllLines (path).Where (l => l.Contains ('=')))
					values [line.Substring (0, line.LastIndexOf ('='))] = int.Parse (line.Substring (line.LastIndexOf ('=') + 1));
		}

		public static IEnumerable<KeyValuePair<string, int>> All { get { return values.OrderBy (p => p.Key, StringComparer.Ordinal); } }

		public static int GetInt (string key)
		{
			int v;
			return values.TryGetValue (key, out v) ? v : 0;
		}

		public static bool HasKey (string key)
		{
			return values.ContainsKey (key);
		}

		/// <summary>
		/// Each call rewrites the whole file at once; Unity keeps changes in memory until
		/// PlayerPrefs.Save or the application quits. Only whole numbers are kept here.
		/// </summary>
		public static void SetInt (string key, int value)
		{
			values [key] = value;
			File.WriteAllLines (path, All.Select (p => p.Key + "=" + p.Value));
		}
	}

	/// <summary>A fixed seed, so that a run repeats.</summary>
	public static class Random
	{
		static System.Random rng = new System.Random (1);

		internal static void Reset ()
		{
			rng = new System.Random (1);
		}

		public static int Range (int min, int max)
		{
			return max <= min ? min : rng.Next (min, max);
		}

		/// <summary>
		/// The maximum is never returned here because NextDouble stays below 1; Unity's float Range
		/// can return the maximum.
		/// </summary>
		public static float Range (float min, float max)
		{
			return min + (float)rng.NextDouble () * (max - min);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void LogError (object message)
		{
			Console.WriteLine ("error: " + message);
		}
	}

	/// <summary>A button is pressed when the host's click of this frame falls in its rectangle.</summary>
	public static class GUI
	{
		internal static Vector2? click;

		public static void Click (float x, float y)
		{
			click = new Vector2 (x, y);
		}

		public static bool Button (Rect position, string text)
		{
			return click.HasValue && position.Contains (click.Value);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector2 p)
		{
			return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z = 0f)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator - (Vector3 a)
		{
			return new Vector3 (-a.x, -a.y, -a.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static float Distance (Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color (1f, 1f, 1f); } }
	}

	public static class Mathf
	{
		public const float Rad2Deg = 57.29578f;

		public static float Atan (float f)
		{
			return (float)Math.Atan (f);
		}

		public static float Pow (float f, float p)
		{
			return (float)Math.Pow (f, p);
		}
	}

	/// <summary>A trigger: two enabled colliders meet when they overlap in x and in y (z is draw order).</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public float radius = 0.5f;

		internal bool Overlaps (Collider other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			float reach = radius + other.radius;
			return Math.Abs (a.x - b.x) < reach && Math.Abs (a.y - b.y) < reach;
		}
	}

	/// <summary>
	/// No mesh shape is used: this and CapsuleCollider meet by the same square test as Collider,
	/// unlike Unity, which uses the mesh or capsule shape.
	/// </summary>
	public class MeshCollider : Collider
	{
	}

	public class CapsuleCollider : Collider
	{
	}

	public class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material ();
	}

	/// <summary>A named placeholder for a sound.</summary>
	public class AudioClip : Object
	{
		public AudioClip (string name)
		{
			this.name = name;
		}
	}

	/// <summary>Plays nothing: it keeps the clip and whether it is playing, from Play until Pause or Stop.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute;
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}

		public void Pause ()
		{
			isPlaying = false;
		}

		public void Stop ()
		{
			isPlaying = false;
		}

		/// <summary>
		/// Does nothing here; Unity plays the clip once alongside the current one.
		/// </summary>
		public void PlayOneShot (AudioClip clip)
		{
		}
	}

	/// <summary>A blank placeholder image; EncodeToPNG returns a real PNG of it.</summary>
	public class Texture2D : Object
	{
		readonly int width, height;

		public Texture2D (int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public byte[] EncodeToPNG ()
		{
			MemoryStream png = new MemoryStream ();
			new ImageWriter ().WritePng (new byte[width * height * 4], width, height, ColorComponents.RedGreenBlueAlpha, png);
			return png.ToArray ();
		}
	}
}
