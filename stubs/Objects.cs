// Stand-in for the Unity engine (UnityEngine): objects, components, behaviours and transforms, with
// only the members that src/, the host and the other stand-ins call. Written for this project, not
// Unity's code.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		static bool Alive (Object o)
		{
			return (object)o != null && !o.destroyed;
		}

		// As in Unity, a destroyed object counts as null.
		public static implicit operator bool (Object o)
		{
			return Alive (o);
		}

		public static bool operator == (Object a, Object b)
		{
			return Alive (a) || Alive (b) ? ReferenceEquals (a, b) : true;
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals (object other)
		{
			return base.Equals (other);
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		/// <summary>
		/// Destroys at once, so the object counts as null and is gone from Find and GetComponent
		/// straight after the call, where Unity waits until after the current Update loop.
		/// </summary>
		public static void Destroy (Object obj)
		{
			if (!obj)
				return;
			if (obj is GameObject go) {
				go.transform.parent?.children.Remove (go.transform);
				Engine.Kill (go);
			} else {
				Component c = (Component)obj;
				c.gameObject.components.Remove (c);
				c.destroyed = true;
			}
		}

		/// <summary>
		/// A component passed here throws InvalidCastException, where Unity keeps that component's
		/// object.
		/// </summary>
		public static void DontDestroyOnLoad (Object target)
		{
			((GameObject)target).persistent = true;
		}

		/// <summary>
		/// The first component of type T on an active object, enabled or not.
		/// </summary>
		public static T FindObjectOfType<T> () where T : Object
		{
			return Engine.ActiveComponents ().OfType<T> ().FirstOrDefault ();
		}

		public static GameObject Instantiate (GameObject original)
		{
			return Engine.Instantiate (original);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		// live: in the running game, not a prefab; running: awake and enabled as an active object.
		internal bool live, running, persistent;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			Engine.objects.Add (this);
			live = true;
		}

		public bool activeSelf { get; internal set; } = true;

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GameObject gameObject {
			get { return this; }
		}

		public void SetActive (bool value)
		{
			if (activeSelf == value)
				return;
			activeSelf = value;
			if (!value)
				Engine.DisableTree (this);
			else if (transform.parent is null || transform.parent.gameObject.running)
				Engine.EnableTree (this);
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add (c);
			if (running && c is MonoBehaviour b)
				Engine.Wake (b);
			return c;
		}

		/// <summary>
		/// The first active object of that name.
		/// </summary>
		public static GameObject Find (string name)
		{
			// Compares the whole name; unlike Unity, a name with '/' is not followed as a path.
			return Engine.objects.FirstOrDefault (go => go.name == name && go.activeInHierarchy);
		}

		public void SendMessage (string methodName, object value)
		{
			// A method that is not there is passed over without a word, where Unity's default logs
			// an error for a message with no receiver.
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToArray ())
				Engine.Send (b, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public T[] GetComponentsInChildren<T> ()
		{
			// Collects from inactive children too; Unity's default leaves them out.
			List<T> found = new List<T> ();
			Collect (transform, found);
			return found.ToArray ();
		}

		static void Collect<T> (Transform t, List<T> found)
		{
			found.AddRange (t.gameObject.components.OfType<T> ());
			foreach (Transform child in t.children)
				Collect (child, found);
		}

		internal Component Copy ()
		{
			return (Component)MemberwiseClone ();
		}
	}

	public class Behaviour : Component
	{
		bool on = true;
		internal bool awoken, started;

		public bool enabled {
			get { return on; }
			set {
				bool was = on;
				on = value;
				// Turning a script off sends no OnDisable, unlike Unity.
				if (value && !was && awoken && gameObject.running && this is MonoBehaviour b)
					Engine.Send (b, "OnEnable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print (object message)
		{
			Debug.Log (message);
		}

		public void Invoke (string methodName, float time)
		{
			Engine.Invoke (this, methodName, time);
		}

		public void StartCoroutine (IEnumerator routine)
		{
			Engine.StartCoroutine (this, routine);
		}
	}

	public class Transform : Component
	{
		Transform up;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		/// <summary>
		/// Setting the parent keeps the world position and rotation.
		/// </summary>
		public Transform parent {
			get { return up; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				up?.children.Remove (this);
				up = value;
				up?.children.Add (this);
				position = p;
				rotation = r;
			}
		}

		internal void Attach (Transform parent)
		{
			up = parent;
			parent.children.Add (this);
		}

		public Vector3 position {
			get { return up is null ? localPosition : up.position + up.rotation * localPosition; }
			set { localPosition = up is null ? value : Quaternion.Inverse (up.rotation) * (value - up.position); }
		}

		public Quaternion rotation {
			get { return up is null ? localRotation : up.rotation * localRotation; }
			set { localRotation = up is null ? value : Quaternion.Inverse (up.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value); }
		}

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler (value); }
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}

		/// <summary>
		/// Turns about the transform's own axes.
		/// </summary>
		public void Rotate (float xAngle, float yAngle, float zAngle)
		{
			localRotation = localRotation * Quaternion.Euler (new Vector3 (xAngle, yAngle, zAngle));
		}
	}
}
