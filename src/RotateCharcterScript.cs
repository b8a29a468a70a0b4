using UnityEngine;

/// <summary>
/// While enabled, turns the character about its local X axis at CharacterAnimatorScript.rotationSpeed
/// degrees a second, and counts a flip at each full turn.
/// </summary>
public class RotateCharcterScript : MonoBehaviour
{
	float turned;

	void Update ()
	{
		float step = CharacterAnimatorScript.rotationSpeed * Time.deltaTime;
		transform.Rotate (step, 0, 0);
		turned += step;
		if (turned >= 360) {
			turned -= 360;
			FindObjectOfType<FlipCounts> ().CountFlip ();
		}
	}
}
