/*
 * Drives one diving character from takeoff to landing: it shows the chosen character, tilts and
 * throws its parent body, switches between curl and straight poses, and at the end either stands
 * the character upright or lets it fall as a ragdoll. RotateParent starts the tilt.
 * StopRotateParent ends it, throws the parent rigidbody and turns on RotateCharcterScript.
 * ChangeToRagdoll or ChangeToRagdollOnHit then ends the dive by detaching Character from
 * CharacterParent, and ResetPlayer attaches it again. The static instance, rotationSpeed and
 * isHead are shared state that Start sets.
 */
using UnityEngine;
using RootMotion.FinalIK;

public class CharacterAnimatorScript : MonoBehaviour
{
	public GameObject CharacterParent;
	public GameObject Character;
	public Animator anim;
	public RagdollUtility ragdollUtility;
	public Transform root;
	public Rigidbody pelvis;
	public Collider[] cols;
	public Rigidbody[] rbs;
	public HingeJoint[] joints;
	public int speed;
	/// <summary>
	/// Assigned in Start, so it is null until this component has started.
	/// </summary>
	public static CharacterAnimatorScript instance;
	public static float rotationSpeed;
	/// <summary>
	/// When true, FinalAnim ragdolls the character even if it ends upright.
	/// </summary>
	public static bool isHead;
	public static bool check;

	public GameObject[] characters;	
	public static GameObject SelectedCharcter;

	void Awake ()
	{
		// The index comes from the selection screen, and negative values fall back to the first
		// character. No upper bound is checked, so the saved value must be below
		// characters.Length.
		int selectedVehicle = PlayerPrefs.GetInt ("SelectedChar");
		if (selectedVehicle < 0) {
			selectedVehicle = 0;
		}
		characters [selectedVehicle].SetActive (true);

	}
	void Start ()
	{
		isHead = check = false;
		// Gravity is set to -4 here and to -5 when the dive ends, both weaker than Unity's default
		// of about -9.81, so the fall is slower.
		Physics.gravity = new Vector3 (0, -4, 0);

		rotationSpeed = 10;
		instance = this;
		// Makes every rigidbody in rbs kinematic, so the body parts follow the animation instead
		// of physics.
		EnableRigidbodies ();
	}

	void EnableGravity () {
		foreach (Rigidbody rb in rbs) {
			rb.useGravity = true;
		}
	}

	void DisableGravity () {
		foreach (Rigidbody rb in rbs) {
			rb.useGravity = false;
		}
	}

	void EnableRigidbodies () {
		foreach (Rigidbody rb in rbs) {
			rb.isKinematic = true;
		}
	}

	void DisableRigidbodies () {
		foreach (Rigidbody rb in rbs) {
			rb.isKinematic = false;
		}
	}

	void EnableColliders () {
		foreach (Collider col in cols) {
			col.enabled = true;
		}
	}

	void DisableColliders () {
		foreach (Collider col in cols) {
			col.enabled = false;
		}
	}

	void FinalAnim(int stars){
		Transform late = Character.transform;

		// localEulerAngles.x lies in 0–360, so this test accepts a pitch within 30 degrees of
		// upright on either side. A pitch of 345 or 20 counts as upright, while 90 or 200 sends
		// the character into the ragdoll branch.
		if(Mathf.Abs(late.transform.localEulerAngles.x) >= 330 || late.transform.localEulerAngles.x <= 30){
			if(!isHead){
				GamePlayScript.isStand = true;
				// An upright landing tweens the pitch back to 0 over 3 seconds, plays idle and
				// saves the stars.
				iTween.RotateTo (Character.gameObject, iTween.Hash ("x", 0, "time", 3));
				print("Sedha kro");
				anim.SetBool("idle", true);
				SetStars (stars);
				GamePlayScript.instance.UpdateDiamondsText ();
			}else{
				anim.enabled = false;

				ragdollUtility.EnableRagdoll();
				pelvis.constraints = RigidbodyConstraints.None;

				print("RAGDOLLLLL");
			}
		}else{
			anim.enabled = false;

			ragdollUtility.EnableRagdoll();
			pelvis.constraints = RigidbodyConstraints.None;

			print("RAGDOLLLLL");
		}
	}

	void SetStars (int starCount){
		int level = PlayerPrefs.GetInt("CurrentLevel");
		int subLevel = PlayerPrefs.GetInt("SubLevel");
		// Stars are kept per level and sub-level, so level 2, sub-level 3 reads "Star2Sub3". The
		// saved value only rises: 2 stars after a best of 3 is ignored, although starcount still
		// takes the new value.
		int status = PlayerPrefs.GetInt ("Star"+level+"Sub"+subLevel);
		print("starcount : "+starCount);
		print("puranyStar : "+status);
		GamePlayScript.starcount = starCount;
		if(starCount > status){
			PlayerPrefs.SetInt ("Star"+level+"Sub"+subLevel, starCount);
		}
	}

	public void ChangeToRagdoll (int stars)
	{
		print("Change Ragdoll");
		// Detaching from CharacterParent lets the body fall on its own. ResetPlayer restores the
		// parent.
		Character.transform.parent = null;
		Physics.gravity = new Vector3 (0, -5, 0);
		FinalAnim(stars);

		ShowAds ();
		// CompleteFun runs 2 seconds later here, and 1 second later after a hit.
		Invoke ("CompleteFun", 2);

	}

	public void ChangeToRagdollOnHit ()
	{
		Character.transform.parent = null;
		Physics.gravity = new Vector3 (0, -5, 0);


		anim.enabled = false;

		ragdollUtility.EnableRagdoll();
		pelvis.constraints = RigidbodyConstraints.None;

		print("RAGDOLLLLL On Hit");


		ShowAds ();
		Invoke ("CompleteFun", 1);
	}

	void ShowAds ()
	{
		// The saved "AdCall" counter rises on every call, so the interstitial is tried only on
		// even counts. Calls 0, 2 and 4 try it, calls 1 and 3 skip it, and this holds whether or
		// not an ad was ready.
		int value = PlayerPrefs.GetInt("AdCall",0);
		if (value % 2 == 0) {
			if (Heyzap.HZInterstitialAd.IsAvailable ()) {
				Heyzap.HZInterstitialAd.Show ();
			}
		}
		value++;
		PlayerPrefs.SetInt("AdCall",value);
	}

	public void CompleteFun ()
	{
		GamePlayScript.instance.TotalStarsOfLevels ();
		GamePlayScript.instance.ShowCompleteDialouge ();
	}


	void ChangeOrigional ()
	{
		// Moves root by the gap to the pelvis and moves the pelvis back by the same gap, then
		// hands control back from the ragdoll.
		Vector3 offset = pelvis.position - root.position;
		root.position += offset;
		pelvis.transform.position -= offset;
		ragdollUtility.DisableRagdoll ();
	}

	public void RotateParent ()
	{
		// Tilts CharacterParent to 60 degrees on x at a constant rate over 2 seconds.
		// StopRotateParent can cut the tilt short.
		iTween.RotateTo (CharacterParent.gameObject, iTween.Hash ("x", 60, "time", 2, "easetype", iTween.EaseType.linear));
		anim.SetBool ("bend", true);
	}
	public void StopRotateParent ()
	{
		if (CharacterParent.GetComponent<iTween> ()) {
			// Destroying the iTween component stops the tween and leaves the parent at whatever
			// tilt it had reached.
			Destroy (CharacterParent.GetComponent<iTween> ());
		}

		GamePlayScript.instance.DiveButton.SetActive (true);
		GamePlayScript.instance.RotateButton.SetActive (false);
		anim.SetBool ("straight", true);
		// The parent must stop being kinematic before ThrowPlayer, because impulses have no effect
		// on a kinematic body.
		CharacterParent.GetComponent<Rigidbody> ().isKinematic = false;
		ThrowPlayer ();
		PlayerRotate ();
	}
	void ThrowPlayer ()
	{
		// rotation.x is a quaternion component, not an angle. A 60-degree tilt about x gives
		// sin(30°) = 0.5, which makes a forward impulse of 7.5. With no tilt there is no forward
		// push, only the small upward impulse below.
		CharacterParent.GetComponent<Rigidbody> ().AddRelativeForce (Vector3.forward * 15 * Mathf.Abs (CharacterParent.transform.rotation.x), ForceMode.Impulse);
		CharacterParent.GetComponent<Rigidbody> ().AddRelativeForce (Vector3.up * 2, ForceMode.Impulse);
	}
	public void Curl()
	{
		anim.SetBool ("curl", true);
		anim.SetBool ("straight", false);
		// Curling sets rotationSpeed to 400 and straightening sets it to 30, compared with 10 set
		// in Start.
		rotationSpeed = 400;
	}
	public void Straight ()
	{
		anim.SetBool ("straight", true);
		anim.SetBool ("curl", false);
		rotationSpeed = 30;
	}
	public void PlayerRotate ()
	{
		Character.GetComponent<RotateCharcterScript> ().enabled = true;
	}
	public void PlayerStop ()
	{
		Character.GetComponent<RotateCharcterScript> ().enabled = false;
	}
	public void ResetPlayer()
	{
		// Stops the fall and makes the parent kinematic again before attaching Character back to
		// it.
		CharacterParent.GetComponent<Rigidbody> ().velocity = Vector3.zero;
		CharacterParent.GetComponent<Rigidbody> ().isKinematic = true;
		Character.transform.parent = CharacterParent.transform;
	}
}
