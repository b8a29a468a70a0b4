/*
 * Inner section of a hurdle: on the first player contact, while CharacterAnimatorScript.check is
 * clear, it calls ChangeToRagdoll(2); a head contact only sets isHead.
 */
using UnityEngine;

public class hurdleScriptInter : MonoBehaviour {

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
		obj.gameObject.tag="Untagged";
			print("HIT");
		CharacterAnimatorScript.check = true;
		obj.transform.GetChild(0).gameObject.GetComponent<RotateCharcterScript>().enabled = false;

		 // Apart from its log text, only this argument differs from the centre and outer versions.
		 CharacterAnimatorScript.instance.ChangeToRagdoll(2);
		this.enabled =false;
		print("Inner");

	}

}
