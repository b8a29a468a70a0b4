/*
 * Ends the run when a tagged body part enters this trigger. It disables player control and the
 * camera follow, raises the static CheckPontsScript.over flag, and asks CheckPontsScript to show
 * its dialogue.
 */
using UnityEngine;

public class GameOverScript : MonoBehaviour {

	void OnTriggerEnter(Collider col)
	{
		// The static flag makes this fire once per run: later triggers from this or any other
		// hurdle are ignored once over is true.
		if(CheckPontsScript.over==false)
		{
			print("Collision");
			if(col.gameObject.tag=="flop" ||col.gameObject.tag=="foot" || col.gameObject.tag=="head" )
			{ Debug.Log ("FLOPED from Hurdel");
				FindObjectOfType<PlayerScript>().enabled = false;
				FindObjectOfType<SmoothFollow> ().enabled =false;
				CheckPontsScript.over=true;
				FindObjectOfType<CheckPontsScript>().ShowFlopedDialouge();
			}
		}
	}
}
