/*
 * Outer section of a hurdle: on the first player contact, while CharacterAnimatorScript.check is
 * clear, it calls ChangeToRagdoll(1); a head contact only sets isHead.
 */
using UnityEngine;

public class hurdleScriptOuter : MonoBehaviour {

	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.tag == "head")
		{ print("HEAD");
		 CharacterAnimatorScript.isHead = true;
		}
		if(col.gameObject.tag=="Player" && CharacterAnimatorScript.check==false)
		{ ExtraFun(col.gameObject);
		}
	}

	void ExtraFun(GameObject obj)
	{
		obj.gameObject.transform.GetChild(0).GetComponent<Collider>().enabled = false;
		// Untagging keeps this player out of the "Player" checks of every hurdle part after the
		// hit.
		obj.gameObject.tag="Untagged";
			print("HIT");
		CharacterAnimatorScript.check = true;
		obj.transform.GetChild(0).gameObject.GetComponent<RotateCharcterScript>().enabled = false;

		 CharacterAnimatorScript.instance.ChangeToRagdoll(1);
		this.enabled =false;
		print("Outer");
	}
}
