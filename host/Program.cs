// The start: does Unity's part for the scripts in src/. It registers the four scenes (Scenes.cs), loads
// MainMenu, then runs a player's commands from standard input until its end or a quit (README.md).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Host turns lines of text into what a player and Unity's frame loop would do, so the game runs
/// without the editor. Start resets the engine, registers the scenes in build order and asks for
/// index 0, which EndOfFrame then builds. Run dispatches each command, prints a "can't" line when
/// the command itself throws, and always ends with EndOfFrame, so a scene load that a command asks
/// for happens before the next command. Simulated time passes only through "wait", at 30 frames a
/// second.
/// </summary>
public static class Host
{
	public static void Main ()
	{
		// Scripts that format or parse numbers then behave the same on any machine's locale.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		Start ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
			Run (line);
	}

	public static void Start ()
	{
		// Reset clears objects, timers and PlayerPrefs, so each test that calls Start begins from
		// a fresh game.
		Engine.Reset ();
		Engine.AddScene ("MainMenu", Scenes.MainMenu);
		Engine.AddScene ("CharacterSelection", Scenes.CharacterSelection);
		Engine.AddScene ("LevelSelection", Scenes.LevelSelection);
		Engine.AddScene ("FlipScene", Scenes.FlipScene);
		// This only marks scene 0 (MainMenu, the first registered) as pending; EndOfFrame builds
		// it.
		Application.LoadLevel (0);
		Engine.EndOfFrame ();
	}

	public static void Run (string line)
	{
		// A blank line gives no words, so FirstOrDefault is null and the line is ignored.
		string[] words = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (words.FirstOrDefault ()) {
			case null:
				return;
			case "click":
				// With no third word the argument is null.
				Click (words [1], words.ElementAtOrDefault (2));
				break;
			case "press":
				// Frame clears the key after one frame, so GetKeyDown sees it only in the next
				// frame.
				Engine.key = (KeyCode)Enum.Parse (typeof (KeyCode), words [1]);
				break;
			case "wait":
				// "wait 1.1" runs 1.1 × 30 = 33 frames; the loop stops early if a script quits.
				for (int i = (int)Math.Round (float.Parse (words [1], CultureInfo.InvariantCulture) * 30); i > 0 && !Engine.quit; i--)
					Engine.Frame (1 / 30f);
				break;
			case "touch":
				Touch (words [1], words [2]);
				break;
			case "show":
				Console.WriteLine ("scene " + Engine.sceneName);
				foreach (GameObject go in Engine.objects.Where (go => go.transform.parent is null))
					Show (go, "  ");
				break;
			case "prefs":
				foreach (var pref in PlayerPrefs.values)
					Console.WriteLine (pref.Key + " = " + Convert.ToString (pref.Value, CultureInfo.InvariantCulture));
				break;
			default:
				Console.WriteLine ("unknown command: " + line);
				break;
			}
		} catch (Exception e) {
			// A missing word or an unparsable value lands here; exceptions inside scripts are
			// printed by Engine.Call instead.
			Console.WriteLine ("can't " + line + ": " + e.Message);
		}
		Engine.EndOfFrame ();
	}

	/// <summary>
	/// Calls the public method of the first active component of that type, as a UI button does.
	/// </summary>
	static void Click (string target, string arg)
	{
		string[] parts = target.Split ('.');
		Type type = typeof (MainMenuScript).Assembly.GetType (parts [0]);
		Component component = type == null ? null : Engine.ActiveComponents ().FirstOrDefault (type.IsInstanceOfType);
		// The target must be exactly "Type.Method", and an active component of that type must
		// exist.
		MethodInfo method = component && parts.Length == 2 ? type.GetMethod (parts [1]) : null;
		if (method == null) {
			Console.WriteLine ("no " + target + " in " + Engine.sceneName);
			return;
		}
		// Every parameter gets the same word converted, so "SelectLevel 5" passes the int 5.
		object[] args = method.GetParameters ().Select (p => Convert.ChangeType (arg, p.ParameterType, CultureInfo.InvariantCulture)).ToArray ();
		Engine.Call (component, method, args);
	}

	/// <summary>
	/// The two objects meet, as physics would tell: the first one's scripts get OnTriggerEnter and
	/// OnCollisionEnter, if both have an enabled collider.
	/// </summary>
	static void Touch (string name, string otherName)
	{
		GameObject obj = GameObject.Find (name), other = GameObject.Find (otherName);
		Collider collider = obj ? obj.GetComponent<Collider> () : null, otherCollider = other ? other.GetComponent<Collider> () : null;
		if (!collider || !otherCollider || !collider.enabled || !otherCollider.enabled) {
			Console.WriteLine (name + " and " + otherName + " don't meet");
			return;
		}
		// The array copy keeps handlers that add or remove components from changing the list being
		// walked.
		foreach (MonoBehaviour script in obj.components.OfType<MonoBehaviour> ().ToArray ()) {
			Engine.Send (script, "OnTriggerEnter", otherCollider);
			// Only the first object's scripts are told, so "touch A B" and "touch B A" differ.
			Engine.Send (script, "OnCollisionEnter", new Collision { gameObject = other });
		}
	}

	static void Show (GameObject go, string indent)
	{
		// An inactive object hides its whole subtree.
		if (!go.activeSelf)
			return;
		Text text = go.GetComponent<Text> ();
		Image image = go.GetComponent<Image> ();
		Button button = go.GetComponent<Button> ();
		Console.WriteLine (indent + go.name + (text ? " \"" + text.text + "\"" : "") + (image ? " fill " + image.fillAmount.ToString ("0.00", CultureInfo.InvariantCulture) : "") + (button && !button.enabled ? " (off)" : ""));
		foreach (Transform child in go.transform.children)
			Show (child.gameObject, indent + "  ");
	}
}
