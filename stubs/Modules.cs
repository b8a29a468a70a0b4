// Stand-in for the Unity engine's modules (UnityEngine, UnityEngine.SceneManagement): time, input,
// PlayerPrefs kept in memory, application and scene loading, logging, audio, the animator and the
// physics types, with only the members that are called. There is no collision detection: the host's
// touch command brings two colliders together. Written for this project, not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
	}

	public enum KeyCode
	{
		Escape
	}

	/// <summary>
	/// A key the host presses is down for the next frame.
	/// </summary>
	public static class Input
	{
		public static bool GetKeyDown (KeyCode key)
		{
			return Engine.key == key;
		}
	}

	public static class PlayerPrefs
	{
		internal static SortedDictionary<string, object> values = new SortedDictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			return values.TryGetValue (key, out object v) && v is int i ? i : defaultValue;
		}

		public static float GetFloat (string key, float defaultValue = 0)
		{
			return values.TryGetValue (key, out object v) && v is float f ? f : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
		}

		public static void SetFloat (string key, float value)
		{
			values [key] = value;
		}
	}

	public static class Application
	{
		public static int loadedLevel {
			get { return Engine.sceneIndex; }
		}

		public static void LoadLevel (string name)
		{
			Engine.Load (name);
		}

		public static void LoadLevel (int index)
		{
			Engine.pending = index;
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("open URL " + url);
		}

		public static void Quit ()
		{
			Console.WriteLine ("quit");
			Engine.quit = true;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;

		public void Play ()
		{
			Console.WriteLine ("sound " + name);
		}
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools;

		public void SetBool (string name, bool value)
		{
			bools = bools ?? new Dictionary<string, bool> ();
			bools [name] = value;
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3 (0, -9.81f, 0);
	}

	public enum ForceMode
	{
		Impulse
	}

	public enum RigidbodyConstraints
	{
		None
	}

	/// <summary>
	/// A body that is not kinematic moves by its velocity each frame, and falls when useGravity.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic, useGravity = true, freezeRotation;
		public RigidbodyConstraints constraints;

		public Vector3 position {
			get { return transform.position; }
			set { transform.position = value; }
		}

		/// <summary>
		/// An impulse along the body's own axes, on a mass of 1.
		/// </summary>
		public void AddRelativeForce (Vector3 force, ForceMode mode)
		{
			velocity = velocity + transform.rotation * force;
		}

		internal void Step (float dt)
		{
			if (isKinematic)
				return;
			if (useGravity)
				velocity = velocity + Physics.gravity * dt;
			transform.position = transform.position + velocity * dt;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct JointSpring
	{
		public float targetPosition;
	}

	public struct JointLimits
	{
		public float min, max;
	}

	public class HingeJoint : Component
	{
		public JointSpring spring;
		public JointLimits limits;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene (string sceneName)
		{
			Engine.Load (sceneName);
		}
	}
}
