// Runs the game through the host, as a player's commands would, and reads the scene it leaves.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class Game
{
	readonly StringWriter output = new StringWriter ();

	protected Game ()
	{
		Console.SetOut (output);
		Host.Start ();
	}

	/// <summary>
	/// Everything printed since the game started.
	/// </summary>
	protected string Printed {
		get { return output.ToString (); }
	}

	/// <summary>
	/// Runs the commands and returns what they printed, which holds no exception.
	/// </summary>
	protected string Play (params string[] commands)
	{
		string printed = Run (commands);
		Assert.DoesNotContain ("Exception", printed);
		return printed;
	}

	protected string Run (params string[] commands)
	{
		int from = output.GetStringBuilder ().Length;
		foreach (string command in commands)
			Host.Run (command);
		return output.ToString ().Substring (from);
	}

	protected void ToLevelSelection ()
	{
		Play ("click MainMenuScript.PlayClicked", "wait 1.1", "click CharacterSelectionScript.SelectButtonClicked", "wait 2.1");
	}

	/// <summary>
	/// From the main menu to FlipScene, at a level (1 to 8) and sub-level, with the first character.
	/// </summary>
	protected void ToFlipScene (int level = 1, int subLevel = 0)
	{
		ToLevelSelection ();
		for (int i = 1; i < level; i++)
			Play ("click LevelSelectionScript.RightClicked");
		Play ("click LevelSelectionScript.SelectLevel " + subLevel, "wait 1.1");
	}

	/// <summary>
	/// An active object by its path of names from a root, e.g. "Canvas/HUD/Cash".
	/// </summary>
	protected static GameObject Find (string path)
	{
		string[] names = path.Split ('/');
		GameObject go = GameObject.Find (names [0]);
		foreach (string name in names.Skip (1)) {
			Transform t = go ? go.transform : null;
			go = t ? Enumerable.Range (0, t.childCount).Select (t.GetChild).FirstOrDefault (c => c.name == name && c.gameObject.activeSelf)?.gameObject : null;
		}
		return go;
	}

	protected static bool Shown (string path)
	{
		return Find (path);
	}

	protected static string TextOf (string path)
	{
		return Find (path).GetComponent<Text> ().text;
	}
}
