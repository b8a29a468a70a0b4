/*
 * Flags a diamond pickup in GamePlayScript when the player touches it, then hides the diamond.
 */
using UnityEngine;

public class DiamondScript : MonoBehaviour
{
	void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.tag == "Player") {
			GamePlayScript.diamondPick = true;
			gameObject.SetActive (false);
		}
	}
}
