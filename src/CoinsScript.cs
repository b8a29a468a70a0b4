/*
 * Counts a coin when any tagged part of the player touches it, plays the coin sound if sound is
 * on, and hides the coin.
 */
using UnityEngine;

public class CoinsScript : MonoBehaviour
{
	public static int coins;


	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "flop" || other.gameObject.tag == "foot" || other.gameObject.tag == "head") {
			coins++;
			if (PlayerPrefs.GetFloat ("Sound") > 0) {
				GameObject.Find ("CoinsSound").GetComponent<AudioSource> ().Play ();
			}
			// Hiding the coin stops other colliders of the same body from counting it again.
			gameObject.SetActive (false);
		}
	}
}
