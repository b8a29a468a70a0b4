/*
 * Hurdle that ends a run when the player hits it. A head contact sets
 * CharacterAnimatorScript.isHead and hides the head object; a player contact turns the character
 * into a ragdoll and removes this hurdle's Rigidbody.
 */
using UnityEngine;

public class hurdleScript : MonoBehaviour {

	void OnCollisionEnter(Collision col)
	{ if(col.gameObject.tag == "head")
		{ print("HEAD");
		 CharacterAnimatorScript.isHead = true;
		 col.gameObject.SetActive(false);

		}
		if(col.gameObject.tag=="Player")
		{ 
       ExtraFun(col.gameObject);
			// Removing the Rigidbody stops the hurdle from being driven by physics after the hit.
			Destroy(GetComponent<Rigidbody>());
		}
	}

	void DestroyPlayer()
	{
		GameObject.Find("Player").SetActive(false);
		GameObject.Find("FinalCharacter").SetActive(false);
	}

	void ExtraFun(GameObject obj)
	{
		obj.gameObject.transform.GetChild(0).GetComponent<Collider>().enabled = false;
		// Untagging the player means later contacts no longer match the "Player" check, so the
		// ragdoll switch happens once.
		obj.gameObject.tag="Untagged";
			print("HIT");
		CharacterAnimatorScript.check = true;
		obj.transform.GetChild(0).gameObject.GetComponent<RotateCharcterScript>().enabled = false;

		CharacterAnimatorScript.instance.ChangeToRagdollOnHit();
		this.enabled =false;
	}


}
