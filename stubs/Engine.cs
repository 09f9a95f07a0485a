// Stand-in for the Unity engine's object model (Object, GameObject, Component, MonoBehaviour,
// Transform) and its frame loop. There is no renderer: Engine is the host hook that an example
// program uses to register and build scenes, run frames and deliver messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Objects and components live in global lists. Load runs a scene builder with waking held off,
	/// then gives Awake and OnEnable to every active new component. Each Frame does these steps in
	/// order: it advances time, runs pending Starts, sends trigger messages for overlapping
	/// colliders, calls Update, due Invokes, due coroutines and OnGUI, then destroys queued objects
	/// and loads any requested level. Script methods are found by name through cached reflection,
	/// and each runs under a guard that logs its exception.
	/// </summary>
	public class Object
	{
		string objectName;
		internal bool destroyed, doomed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static Object Instantiate (Object original)
		{
			return Engine.Clone (original);
		}

		public static void Destroy (Object obj)
		{
			obj.doomed = true;
			Engine.destroyQueue.Add (obj);
		}

		public static void DontDestroyOnLoad (Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			go.keep = true;
		}

		public static Object FindObjectOfType (Type type)
		{
			return Engine.components.FirstOrDefault (c => type.IsInstanceOfType (c) && Engine.Live (c));
		}

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator == (Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool (Object o)
		{
			return o != null;
		}

		public override bool Equals (object other)
		{
			return ReferenceEquals (this, other);
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool keep;
		public Transform transform { get; private set; }
		public bool activeSelf { get; internal set; }

		public GameObject (string name)
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform ();
			Engine.Attach (this, transform);
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GameObject gameObject { get { return this; } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			Engine.Attach (this, c);
			if (!Engine.building && activeInHierarchy)
				Engine.Wake (c);
			return c;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public Component GetComponent (string type)
		{
			return components.FirstOrDefault (c => c.GetType ().Name == type);
		}

		public void SetActive (bool value)
		{
			if (activeSelf != value)
				Engine.Reactivate (this, () => activeSelf = value);
		}

		/// <summary>
		/// A method that no component has is ignored silently here, while Unity's SendMessage logs
		/// an error by default.
		/// </summary>
		public void SendMessage (string methodName)
		{
			Engine.Send (this, methodName, false, null);
		}

		public void SendMessage (string methodName, object value)
		{
			Engine.Send (this, methodName, true, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Collider collider { get { return gameObject.collider; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}

		public Component GetComponent (string type)
		{
			return gameObject.GetComponent (type);
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// This is a plain field in this stub, so changing it calls neither OnEnable nor OnDisable,
		/// as Unity's enabled property does.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			c.Step ();
			return c;
		}

		public void Invoke (string methodName, float time)
		{
			InvokeRepeating (methodName, time, 0f);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add (new Engine.Invocation { owner = this, method = methodName, at = Time.time + time, rate = repeatRate });
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		float wakeAt;
		int wakeFrame;

		internal void Step ()
		{
			Engine.routines.Remove (this);
			if (!Engine.Guard (owner, () => routine.MoveNext ()))
				return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			wakeAt = Time.time + (wait == null ? 0f : wait.seconds);
			wakeFrame = Engine.frameCount + (wait == null ? 1 : 0);
			Engine.routines.Add (this);
		}

		internal bool Due { get { return Engine.frameCount >= wakeFrame && Time.time >= wakeAt; } }
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public enum Space { World }

	/// <summary>Position is the parent's position plus localPosition; rotation is kept as Euler angles.</summary>
	public sealed class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		Vector3 euler;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1f, 1f, 1f);

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				Engine.Reactivate (gameObject, () => {
					SetParent (value);
					position = world;
				});
			}
		}

		internal void SetParent (Transform value)
		{
			if (parentTransform != null)
				parentTransform.children.Remove (this);
			parentTransform = value;
			if (value != null)
				value.children.Add (this);
		}

		/// <summary>
		/// Only the parent's position counts here; its rotation and scale are ignored, unlike
		/// Unity.
		/// </summary>
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Vector3 eulerAngles {
			get { return new Vector3 (Wrap (euler.x), Wrap (euler.y), Wrap (euler.z)); }
			set { euler = value; }
		}

		static float Wrap (float angle)
		{
			angle %= 360f;
			return angle < 0f ? angle + 360f : angle;
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index)
		{
			return children [index];
		}

		/// <summary>
		/// Only a direct child's exact name matches here, while Unity also accepts a path such as
		/// a/b.
		/// </summary>
		public Transform FindChild (string childName)
		{
			return children.FirstOrDefault (c => c.name == childName);
		}

		/// <summary>
		/// Adds to localPosition along fixed axes and ignores the object's rotation, while Unity by
		/// default moves along the object's own axes.
		/// </summary>
		public void Translate (Vector3 translation)
		{
			localPosition += translation;
		}

		public void Translate (Vector3 translation, Space relativeTo)
		{
			localPosition += translation;
		}

		public void Translate (float x, float y, float z)
		{
			localPosition += new Vector3 (x, y, z);
		}

		public void Rotate (float x, float y, float z)
		{
			euler += new Vector3 (x, y, z);
		}
	}

	/// <summary>The host's side of the engine: scenes, frames, lifecycle and message delivery.</summary>
	public static class Engine
	{
		public const float FrameTime = 1f / 60f;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Component> components = new List<Component> ();
		internal static readonly List<Object> destroyQueue = new List<Object> ();
		internal static readonly List<Coroutine> routines = new List<Coroutine> ();
		internal static readonly List<Invocation> invokes = new List<Invocation> ();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();
		static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]> ();
		internal static bool building;
		internal static string levelToLoad;
		public static int frameCount { get; private set; }
		public static bool Quitting { get; internal set; }
		public static string LoadedLevel { get; private set; }
		/// <summary>Exceptions thrown by scripts, logged as Unity's console would and counted.</summary>
		public static int Errors { get; private set; }

		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float at, rate;
		}

		public static IEnumerable<GameObject> Objects { get { return objects; } }

		public static void RegisterScene (string sceneName, Action build)
		{
			scenes [sceneName] = build;
		}

		/// <summary>Destroys everything, keepers included, and starts time and input afresh for that application.</summary>
		public static void Reset (string application = "game")
		{
			foreach (GameObject go in objects.Where (o => o.transform.parent == null).ToList ())
				DestroyNow (go);
			objects.Clear ();
			components.Clear ();
			destroyQueue.Clear ();
			routines.Clear ();
			invokes.Clear ();
			touching.Clear ();
			scenes.Clear ();
			levelToLoad = LoadedLevel = null;
			frameCount = Errors = 0;
			Quitting = false;
			Time.Reset ();
			Input.Reset ();
			Random.Reset ();
			PlayerPrefs.Open (application);
		}

		/// <summary>Builds a registered scene now; Awake and OnEnable run once it is all wired.</summary>
		public static void Load (string sceneName)
		{
			foreach (GameObject go in objects.Where (o => o.transform.parent == null && !o.keep).ToList ())
				DestroyNow (go);
			int first = components.Count;
			building = true;
			try {
				scenes [sceneName] ();
			} finally {
				building = false;
			}
			LoadedLevel = sceneName;
			foreach (Component c in components.Skip (first).ToList ())
				if (c.gameObject.activeInHierarchy)
					Wake (c);
		}

		public static void Frame ()
		{
			frameCount++;
			Time.Advance ();
			RunStarts ();
			Physics ();
			foreach (MonoBehaviour mb in Behaviours ())
				if (mb.started && Live (mb))
					Call (mb, "Update");
			foreach (Invocation inv in invokes.ToList ())
				if (Time.time >= inv.at) {
					if (inv.rate > 0f)
						inv.at += inv.rate;
					else
						invokes.Remove (inv);
					Call (inv.owner, inv.method);
				}
			foreach (Coroutine c in routines.ToList ())
				if (c.Due && routines.Contains (c))
					c.Step ();
			foreach (MonoBehaviour mb in Behaviours ())
				if (Live (mb))
					Call (mb, "OnGUI");
			GUI.click = null;
			EndFrame ();
			Input.EndFrame ();
		}

		/// <summary>A tap or button press: the object's Starts have run before it arrives, as in a frame.</summary>
		public static void Send (string target, string methodName, object value)
		{
			RunStarts ();
			GameObject go = Find (target);
			if (go == null)
				throw new ArgumentException ("no active object " + target);
			Send (go, methodName, value != null, value);
		}

		public static IEnumerable<Component> ComponentsOf (GameObject go)
		{
			return go.components;
		}

		public static GameObject Find (string nameOrPath)
		{
			return Objects.FirstOrDefault (o => o.activeInHierarchy && (o.name == nameOrPath || PathOf (o) == nameOrPath));
		}

		public static string PathOf (GameObject go)
		{
			Transform p = go.transform.parent;
			return p == null ? go.name : PathOf (p.gameObject) + "/" + go.name;
		}

		/// <summary>Application.Quit: every object gets OnApplicationQuit once, then the run ends.</summary>
		public static void Quit ()
		{
			if (Quitting)
				return;
			Quitting = true;
			foreach (GameObject go in Objects.ToList ())
				Send (go, "OnApplicationQuit", false, null);
		}

		internal static IEnumerable<MonoBehaviour> Behaviours ()
		{
			return components.OfType<MonoBehaviour> ().ToList ();
		}

		internal static bool Live (Component c)
		{
			Behaviour b = c as Behaviour;
			MonoBehaviour mb = c as MonoBehaviour;
			return !c.destroyed && c.gameObject.activeInHierarchy && (b == null || b.enabled) && (mb == null || mb.awoken);
		}

		internal static void Attach (GameObject go, Component c)
		{
			c.gameObject = go;
			go.components.Add (c);
			components.Add (c);
		}

		internal static void Wake (Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || mb.destroyed)
				return;
			if (!mb.awoken) {
				mb.awoken = true;
				Call (mb, "Awake");
			}
			if (mb.enabled && mb.gameObject.activeInHierarchy)
				Call (mb, "OnEnable");
		}

		static void Sleep (GameObject go)
		{
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour> ().ToList ())
				if (mb.awoken)
					Disable (mb);
		}

		/// <summary>Its coroutines stop, as when its object is deactivated, and it gets OnDisable.</summary>
		static void Disable (MonoBehaviour mb)
		{
			routines.RemoveAll (r => r.owner == mb);
			if (mb.enabled)
				Call (mb, "OnDisable");
		}

		static IEnumerable<GameObject> Tree (GameObject go)
		{
			yield return go;
			foreach (Transform child in go.transform.children.ToList ())
				foreach (GameObject d in Tree (child.gameObject))
					yield return d;
		}

		/// <summary>Makes a change, then runs OnEnable/OnDisable where active-in-hierarchy flipped.</summary>
		internal static void Reactivate (GameObject go, Action change)
		{
			List<GameObject> tree = Tree (go).ToList ();
			List<bool> before = tree.Select (o => o.activeInHierarchy).ToList ();
			change ();
			if (building)
				return;
			for (int i = 0; i < tree.Count; i++) {
				bool now = tree [i].activeInHierarchy;
				if (now && !before [i])
					foreach (Component c in tree [i].components.ToList ())
						Wake (c);
				else if (!now && before [i])
					Sleep (tree [i]);
			}
		}

		internal static Object Clone (Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			GameObject copy = Copy (source, null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = source.transform.position;
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields (pair.Key, pair.Value, map);
			if (!building)
				foreach (GameObject go in Tree (copy).Where (o => o.activeInHierarchy).ToList ())
					foreach (Component c in go.components.ToList ())
						Wake (c);
			return map [original];
		}

		static GameObject Copy (GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject (source.name) { activeSelf = source.activeSelf };
			map [source] = go;
			map [source.transform] = go.transform;
			go.transform.SetParent (parent);
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localScale = source.transform.localScale;
			go.transform.eulerAngles = source.transform.eulerAngles;
			foreach (Component c in source.components.Where (c => !(c is Transform))) {
				Component cc = (Component)Activator.CreateInstance (c.GetType ());
				Attach (go, cc);
				map [c] = cc;
			}
			foreach (Transform child in source.transform.children)
				Copy (child.gameObject, go.transform, map);
			return go;
		}

		/// <summary>
		/// Every instance field is copied, private ones included, while Unity's Instantiate copies
		/// only serialized fields. References into the copied tree, and arrays of them, are
		/// remapped, but other references such as lists stay shared with the original.
		/// </summary>
		static void CopyFields (Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType (); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object value = f.GetValue (from);
					Object o = value as Object;
					Array array = value as Array;
					if (o != null && map.ContainsKey (o))
						value = map [o];
					else if (array != null && typeof(Object).IsAssignableFrom (array.GetType ().GetElementType ())) {
						Array copied = (Array)array.Clone ();
						for (int i = 0; i < copied.Length; i++) {
							Object e = copied.GetValue (i) as Object;
							if (e != null && map.ContainsKey (e))
								copied.SetValue (map [e], i);
						}
						value = copied;
					}
					f.SetValue (to, value);
				}
		}

		static void RunStarts ()
		{
			foreach (MonoBehaviour mb in Behaviours ())
				if (!mb.started && !mb.doomed && !mb.gameObject.doomed && Live (mb)) {
					mb.started = true;
					Call (mb, "Start");
				}
		}

		/// <summary>
		/// Every overlapping pair on different objects gets trigger messages, while Unity also
		/// needs a trigger collider and a Rigidbody on one side.
		/// </summary>
		static void Physics ()
		{
			List<Collider> live = components.OfType<Collider> ().Where (c => c.enabled && Live (c)).ToList ();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
					if (live [i].gameObject != live [j].gameObject && live [i].Overlaps (live [j]))
						now.Add ((live [i], live [j]));
			foreach ((Collider a, Collider b) in now) {
				string message = touching.Contains ((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
				Trigger (a, b, message);
			}
			foreach ((Collider a, Collider b) in touching.Where (p => !now.Contains (p)))
				Trigger (a, b, "OnTriggerExit");
			touching.Clear ();
			touching.UnionWith (now);
		}

		static void Trigger (Collider a, Collider b, string message)
		{
			if (a.enabled && b.enabled && Live (a) && Live (b))
				Send (a.gameObject, message, true, b);
			if (a.enabled && b.enabled && Live (a) && Live (b))
				Send (b.gameObject, message, true, a);
		}

		static void EndFrame ()
		{
			while (destroyQueue.Count > 0) {
				Object o = destroyQueue [0];
				destroyQueue.RemoveAt (0);
				if (o.destroyed)
					continue;
				if (o is GameObject)
					DestroyNow ((GameObject)o);
				else
					DestroyComponent ((Component)o);
			}
			if (levelToLoad != null) {
				string next = levelToLoad;
				levelToLoad = null;
				Load (next);
			}
		}

		static void DestroyNow (GameObject go)
		{
			foreach (GameObject o in Tree (go))
				if (o.activeInHierarchy)
					Sleep (o);
			foreach (GameObject o in Tree (go).ToList ()) {
				o.destroyed = true;
				foreach (Component c in o.components)
					MarkDestroyed (c);
				components.RemoveAll (c => c.gameObject == o);
				objects.Remove (o);
			}
			go.transform.SetParent (null);
			invokes.RemoveAll (i => i.owner.destroyed);
			routines.RemoveAll (r => r.owner.destroyed);
		}

		/// <summary>Marks it destroyed; a behaviour that has woken gets OnDestroy.</summary>
		static void MarkDestroyed (Component c)
		{
			c.destroyed = true;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && mb.awoken)
				Call (mb, "OnDestroy");
		}

		static void DestroyComponent (Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && Live (mb))
				Disable (mb);
			MarkDestroyed (c);
			c.gameObject.components.Remove (c);
			components.Remove (c);
			invokes.RemoveAll (i => i.owner == c);
		}

		static MethodInfo[] Methods (Type type, string methodName)
		{
			MethodInfo[] found;
			if (!methodCache.TryGetValue ((type, methodName), out found)) {
				List<MethodInfo> list = new List<MethodInfo> ();
				for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
					list.AddRange (t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where (m => m.Name == methodName && m.GetParameters ().Length <= 1 && !list.Any (b => b.GetBaseDefinition () == m.GetBaseDefinition ())));
				methodCache [(type, methodName)] = found = list.ToArray ();
			}
			return found;
		}

		static void Call (MonoBehaviour mb, string methodName)
		{
			Invoke (mb, Methods (mb.GetType (), methodName).FirstOrDefault (m => m.GetParameters ().Length == 0), null);
		}

		/// <summary>SendMessage: every component's method of that name, given the value when it takes one.</summary>
		internal static void Send (GameObject go, string methodName, bool hasValue, object value)
		{
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour> ().ToList ()) {
				MethodInfo[] ms = Methods (mb.GetType (), methodName);
				MethodInfo m = ms.FirstOrDefault (x => x.GetParameters ().Length == 1 && hasValue
					&& (value == null || x.GetParameters () [0].ParameterType.IsInstanceOfType (value)))
					?? ms.FirstOrDefault (x => x.GetParameters ().Length == 0);
				if (m != null)
					Invoke (mb, m, m.GetParameters ().Length == 1 ? new[] { value } : null);
			}
		}

		static void Invoke (MonoBehaviour mb, MethodInfo m, object[] args)
		{
			if (m == null)
				return;
			object result = null;
			if (Guard (mb, () => {
				result = m.Invoke (mb, args);
				return true;
			}) && result is IEnumerator)
				mb.StartCoroutine ((IEnumerator)result);
		}

		/// <summary>Runs script code; an exception is logged, as Unity's console does, and play goes on.</summary>
		internal static bool Guard (MonoBehaviour owner, Func<bool> run)
		{
			try {
				return run ();
			} catch (Exception e) {
				if (e is TargetInvocationException && e.InnerException != null)
					e = e.InnerException;
				Errors++;
				Console.WriteLine (e.GetType ().Name + ": " + e.Message + " (in " + owner.GetType ().Name + ")");
				return false;
			}
		}
	}
}
