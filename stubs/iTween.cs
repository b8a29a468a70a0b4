// Stand-in for iTween, the tweening script that a Unity project imports: Hash, RotateTo and ValueTo
// with time, easetype (linear, or easeInOutExpo when none is given), onupdate and oncomplete. The
// tween is an iTween component on its target; destroying it stops the tween where it is. Written from
// this project's calls, not iTween's code.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeInOutExpo
	}

	Hashtable args;
	bool rotate;
	// RotateTo tweens the Euler angles; ValueTo tweens from.x to to.x.
	Vector3 from, to;
	float time, elapsed;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable ();
		for (int i = 0; i < args.Length; i += 2)
			hash [args [i]] = args [i + 1];
		return hash;
	}

	/// <summary>
	/// Turns the target's world Euler angles named in args ("x", "y", "z") the short way round.
	/// </summary>
	public static void RotateTo (GameObject target, Hashtable args)
	{
		iTween tween = Tween (target, args);
		tween.rotate = true;
		tween.from = tween.to = target.transform.eulerAngles;
		tween.to.x += Turn (args, "x", tween.from.x);
		tween.to.y += Turn (args, "y", tween.from.y);
		tween.to.z += Turn (args, "z", tween.from.z);
	}

	static float Turn (Hashtable args, string axis, float from)
	{
		if (!args.Contains (axis))
			return 0;
		float turn = (Convert.ToSingle (args [axis]) - from) % 360;
		return turn > 180 ? turn - 360 : turn < -180 ? turn + 360 : turn;
	}

	public static void ValueTo (GameObject target, Hashtable args)
	{
		iTween tween = Tween (target, args);
		tween.from.x = Convert.ToSingle (args ["from"]);
		tween.to.x = Convert.ToSingle (args ["to"]);
	}

	static iTween Tween (GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween> ();
		tween.args = args;
		tween.time = Convert.ToSingle (args ["time"]);
		return tween;
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		float t = Math.Min (elapsed / time, 1);
		Vector3 value = from + (to - from) * Ease (t);
		if (rotate)
			transform.eulerAngles = value;
		else if (args.Contains ("onupdate"))
			gameObject.SendMessage ((string)args ["onupdate"], value.x);
		if (t < 1)
			return;
		if (args.Contains ("oncomplete"))
			gameObject.SendMessage ((string)args ["oncomplete"], null);
		Destroy (this);
	}

	float Ease (float t)
	{
		if (Equals (args ["easetype"], EaseType.linear) || t >= 1)
			return t;
		return t < 0.5f ? (float)Math.Pow (2, 20 * t - 10) / 2 : 1 - (float)Math.Pow (2, 10 - 20 * t) / 2;
	}
}
