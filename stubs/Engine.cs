// Stand-in for Unity's player loop (UnityEngine): the scenes the host registers in build order, scene
// loading at the end of a frame, the messages Awake, OnEnable, Start, Update and LateUpdate, Invoke and
// coroutines on scaled time, bodies moved by their velocity, and Instantiate. Written for this project,
// not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Timer
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public double due;
		}

		internal static List<GameObject> objects = new List<GameObject> ();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		static List<Timer> invokes = new List<Timer> (), coroutines = new List<Timer> ();
		static bool building;
		static double time;
		internal static int pending = -1, sceneIndex;
		internal static bool quit;
		internal static KeyCode? key;

		internal static string sceneName {
			get { return scenes [sceneIndex].Key; }
		}

		/// <summary>
		/// Starts the game over: every object goes, and PlayerPrefs and time begin anew.
		/// </summary>
		internal static void Reset ()
		{
			foreach (GameObject go in objects.ToArray ())
				Kill (go);
			scenes.Clear ();
			invokes.Clear ();
			coroutines.Clear ();
			PlayerPrefs.values.Clear ();
			pending = -1;
			quit = false;
			key = null;
			time = 0;
			Time.timeScale = 1;
		}

		internal static void AddScene (string name, Action build)
		{
			scenes.Add (new KeyValuePair<string, Action> (name, build));
		}

		internal static void Load (string name)
		{
			pending = scenes.FindIndex (s => s.Key == name);
		}

		/// <summary>
		/// Takes a hierarchy out of the game, as a prefab asset: it never runs, and Instantiate copies it.
		/// </summary>
		internal static void Prefab (GameObject go)
		{
			objects.Remove (go);
			go.live = false;
			foreach (Transform child in go.transform.children)
				Prefab (child.gameObject);
		}

		internal static void Frame (float dt)
		{
			Time.deltaTime = dt * Time.timeScale;
			time += Time.deltaTime;
			StartAll ();
			foreach (Rigidbody body in objects.Where (go => go.running).SelectMany (go => go.components).OfType<Rigidbody> ().ToList ())
				body.Step (Time.deltaTime);
			SendAll ("Update");
			foreach (Timer t in invokes.Where (t => t.due <= time + 1e-6).ToList ()) {
				invokes.Remove (t);
				if (!t.owner.destroyed)
					Send (t.owner, t.method);
			}
			foreach (Timer t in coroutines.Where (t => t.due <= time + 1e-6).ToList ())
				if (coroutines.Contains (t))
					Step (t);
			SendAll ("LateUpdate");
			key = null;
			EndOfFrame ();
		}

		/// <summary>
		/// Loads the scene asked for during this frame: the old scene's objects go, but those kept by
		/// DontDestroyOnLoad; the new one is built, woken and started.
		/// </summary>
		internal static void EndOfFrame ()
		{
			if (pending < 0)
				return;
			sceneIndex = pending;
			pending = -1;
			foreach (GameObject go in objects.Where (go => go.transform.parent is null && !go.persistent).ToList ())
				Kill (go);
			Console.WriteLine ("load " + sceneName);
			int first = objects.Count;
			building = true;
			scenes [sceneIndex].Value ();
			building = false;
			foreach (GameObject go in objects.GetRange (first, objects.Count - first).Where (go => go.transform.parent is null))
				EnableTree (go);
			StartAll ();
		}

		/// <summary>
		/// The components of active objects, enabled or not.
		/// </summary>
		internal static IEnumerable<Component> ActiveComponents ()
		{
			return objects.Where (go => go.activeInHierarchy).SelectMany (go => go.components);
		}

		static List<MonoBehaviour> Behaviours ()
		{
			return objects.Where (go => go.running).SelectMany (go => go.components).OfType<MonoBehaviour> ().ToList ();
		}

		static void StartAll ()
		{
			foreach (MonoBehaviour b in Behaviours ())
				if (!b.started && b.enabled && b.gameObject.running && !b.destroyed) {
					b.started = true;
					Send (b, "Start");
				}
		}

		static void SendAll (string message)
		{
			foreach (MonoBehaviour b in Behaviours ())
				if (b.started && b.enabled && b.gameObject.running && !b.destroyed)
					Send (b, message);
		}

		internal static void EnableTree (GameObject go)
		{
			if (building || !go.live || !go.activeSelf)
				return;
			if (!go.running) {
				go.running = true;
				foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour> ().ToArray ())
					if (!go.destroyed)
						Wake (b);
			}
			foreach (Transform child in go.transform.children.ToArray ())
				EnableTree (child.gameObject);
		}

		internal static void Wake (MonoBehaviour b)
		{
			if (!b.awoken) {
				b.awoken = true;
				Send (b, "Awake");
			}
			if (b.enabled && !b.destroyed)
				Send (b, "OnEnable");
		}

		internal static void DisableTree (GameObject go)
		{
			if (!go.running)
				return;
			go.running = false;
			coroutines.RemoveAll (t => t.owner.gameObject == go);
			foreach (Transform child in go.transform.children)
				DisableTree (child.gameObject);
		}

		internal static void Kill (GameObject go)
		{
			DisableTree (go);
			go.destroyed = true;
			objects.Remove (go);
			foreach (Component c in go.components)
				c.destroyed = true;
			foreach (Transform child in go.transform.children.ToArray ())
				Kill (child.gameObject);
		}

		internal static void Invoke (MonoBehaviour owner, string method, float delay)
		{
			invokes.Add (new Timer { owner = owner, method = method, due = time + delay });
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			Timer t = new Timer { owner = owner, routine = routine };
			coroutines.Add (t);
			Step (t);
		}

		static void Step (Timer t)
		{
			bool more = false;
			try {
				more = t.routine.MoveNext ();
			} catch (Exception e) {
				Report (e);
			}
			if (!more)
				coroutines.Remove (t);
			else
				t.due = time + ((t.routine.Current as WaitForSeconds)?.seconds ?? 0);
		}

		/// <summary>
		/// Copies a hierarchy; references inside it point at the copies. The copies wake at once and
		/// start with the next frame.
		/// </summary>
		internal static GameObject Instantiate (GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			GameObject copy = Clone (original.transform, null, map);
			copy.name = original.name + "(Clone)";
			foreach (Component c in map.Values.OfType<Component> ().Where (c => !(c is Transform)))
				for (Type type = c.GetType (); type != typeof (Object); type = type.BaseType)
					foreach (FieldInfo f in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object value = f.GetValue (c);
						if (value is Object o && map.ContainsKey (o))
							f.SetValue (c, map [o]);
						else if (value is Object[] array) {
							Array mapped = (Array)array.Clone ();
							for (int i = 0; i < array.Length; i++)
								if ((object)array [i] != null && map.ContainsKey (array [i]))
									mapped.SetValue (map [array [i]], i);
							f.SetValue (c, mapped);
						}
					}
			EnableTree (copy);
			return copy;
		}

		static GameObject Clone (Transform t, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject (t.name) { tag = t.gameObject.tag, activeSelf = t.gameObject.activeSelf };
			map [t.gameObject] = go;
			map [t] = go.transform;
			go.transform.localPosition = t.localPosition;
			go.transform.localRotation = t.localRotation;
			if (parent is object)
				go.transform.Attach (parent);
			foreach (Component c in t.gameObject.components.Where (c => !(c is Transform))) {
				Component k = c.Copy ();
				if (k is Behaviour b)
					b.awoken = b.started = false;
				map [c] = k;
				go.components.Add (k);
			}
			foreach (Transform child in t.children)
				Clone (child, go.transform, map);
			return go;
		}

		/// <summary>
		/// Calls a script's method by name, as Unity sends a message; a missing method is no error.
		/// </summary>
		internal static void Send (MonoBehaviour b, string name, params object[] args)
		{
			Type type = b.GetType ();
			if (!methods.TryGetValue ((type, name), out MethodInfo m)) {
				for (Type t = type; m == null && t != null; t = t.BaseType)
					m = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault (x => x.Name == name);
				methods [(type, name)] = m;
			}
			if (m != null)
				Call (b, m, m.GetParameters ().Length == 0 ? null : args);
		}

		/// <summary>
		/// As in Unity, an exception in a script is printed and the game goes on.
		/// </summary>
		internal static void Call (object target, MethodInfo m, object[] args)
		{
			try {
				m.Invoke (target, args);
			} catch (TargetInvocationException e) {
				Report (e.InnerException);
			}
		}

		static void Report (Exception e)
		{
			Console.WriteLine (e.GetType ().Name + ": " + e.Message + " " + e.StackTrace?.Split ('\n') [0].Trim ());
		}
	}
}
