/*
 * Handles a checkpoint trigger in the pool. It judges each dive by which tagged part of the player
 * enters, then either moves the game to the next jump point or starts the failure path. A head or
 * foot entry counts as a landing: WaterSplashes freezes the player through completePoint, and
 * ActivePlayer then advances LevelsHandlerScript.point, changes rounds and retargets the camera. A
 * flop entry shows a dialog and then a video offer whose bar drains in Update. GiveUserReward puts
 * the player back at the last checkpoint; otherwise an empty bar opens the failed dialog. The
 * static over flag blocks further entries until one of these paths clears it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CheckPontsScript : MonoBehaviour
{
	private Animator anim;
	private GameObject Player;
	private Transform playerParent;
	public GameObject waterSplash;
	public GameObject StartButton;
	public GameObject CompleteDialoige;
	public GameObject DiveButton;
	public GameObject CompleteBox;
	public GameObject FailedDialouge;
	public GameObject FlopeDialougeVideo;
	public GameObject LevelCompleteDial;
	public GameObject FlopeDialouge;
	public GameObject RoundBox;
	public GameObject Hud;
	public GameObject LoadingIcon;
	public GameObject RateUsDialouge;
	public GameObject targetPos;

	public static bool over;
	public static bool ChangePos;
	public static bool PrePos;
	public AudioSource splashSound;
	public Text flipText;
	public Text EnjoyText;
	public Text EnvText;
	public Text RoundsText;
	public string[] enjoyText;
	public Image videoBar;
	public static bool timlimit;
	public GameObject VideoBTN;
	public Text videonotAvailable;

	public string[] LevelsName;
	int currentLevel;

	static int CurrentRound;
	static float waitingTimeForAd;

	bool testmode = false;

	public GameObject[] CamViews;

	public Transform[] InitialPositions;
	public static Transform PreCamPos;

	Rigidbody playerRb;



	void Awake ()
	{
	}

	void Start ()
	{
		waitingTimeForAd = 0;
		Time.timeScale = 1;
		currentLevel = PlayerPrefs.GetInt ("CurrentLevel");
		// Start runs after every Awake in the scene, so characterManagerScript has already set the
		// selected character. That character must have a parent, whose rigidbody is used
		// throughout.
		Player = characterManagerScript.SelectedCharcter;
		playerParent = Player.transform.parent.transform;

		anim = Player.GetComponent<Animator> ();
		
		// Static flags keep their values across scene loads, so they are cleared here for each new
		// level.
		over =false;
		PrePos = ChangePos = timlimit  = false;
		// Levels count from 1, so level 1 shows LevelsName[0].
		EnvText.text = LevelsName [currentLevel - 1];
		CurrentRound = 1;
		StartCoroutine (RoundsFun ());
		CoinsScript.coins = 0;
		GameObject.Find ("WaterSplashSound").GetComponent<AudioSource> ().volume = PlayerPrefs.GetFloat ("Sound");
		GameObject.Find ("GameCompleteSound").GetComponent<AudioSource> ().volume = PlayerPrefs.GetFloat ("Sound");
		GameObject.Find ("CoinsSound").GetComponent<AudioSource> ().volume = PlayerPrefs.GetFloat ("Sound");
	}
	/// <summary>
	/// Hides the HUD for 2 seconds while the round number is shown.
	/// </summary>
	IEnumerator RoundsFun(){
		Hud.SetActive(false);
		RoundBox.SetActive(true);
		RoundsText.text = CurrentRound +string.Empty;
		print("Current Round IS : " + CurrentRound);
		yield return new WaitForSeconds(2);
		RoundBox.SetActive(false);
		Hud.SetActive(true);
	}

	void Update ()
	{
		if (timlimit) {
			// At 0.2 per second a full bar empties in 5 seconds. Image clamps fillAmount at 0,
			// which lets the exact comparison below succeed.
			videoBar.fillAmount -= 0.2f * Time.deltaTime;
		}
		// over is cleared right after the failed dialog opens, so it opens only once.
		if (videoBar.fillAmount == 0 && over) {
			GameOverCall ();
			FlopeDialougeVideo.SetActive (false);
			over = false;
		}

	}
	public void FillTimeAgain ()
	{
		videoBar.fillAmount = 1;
	}

	void OnTriggerEnter (Collider col)
	{
		// over stays true from the first counted entry until ActivePlayer or PlayerResetRoutine
		// clears it, so a second body part entering is ignored.
		if (!over) {
			if (col.gameObject.tag == "head" || col.gameObject.tag == "foot") {
				ChangePos = false;
				print ("Complete cehckpoint");
				FindObjectOfType<SmoothFollow> ().enabled = false;
				over = true;
				StartCoroutine (WaterSplashes ());
				// The trigger collider stays off until the next jump or the retry turns it back
				// on.
				GetComponent<BoxCollider>().enabled = false;
				if (PlayerPrefs.GetFloat ("Sound") > 0) {
					splashSound.Play ();
				}
				flipText.text = string.Empty + FlipCounts.flipCount;
				// Random.Range with integers excludes 5, so one of the first five enjoyText
				// entries is picked and the array needs at least five.
				EnjoyText.text = enjoyText [Random.Range (0, 5)];
				CompleteBox.SetActive (true);
				JumpsAndFlipsStatus ();
				// Point 8 is the final jump. On level 8 the level-complete dialog opens at once;
				// on other levels GameIsCompleted advances the saved progress first.
				if (LevelsHandlerScript.point == 8) {
					if (currentLevel == 8) {
						LevelCompleteDial.SetActive (true);
					} else {
						GameIsCompleted ();
					}
				}
			}

			if (col.gameObject.tag == "flop") {
				print ("Floped");
				ChangePos = false;
				// A flop stops player control and camera follow before the failure dialogs appear.
				FindObjectOfType<PlayerScript> ().enabled = false;
				FindObjectOfType<SmoothFollow> ().enabled = false;
				over = true;
				ShowFlopedDialouge ();
			}
		}
	}

	void JumpsAndFlipsStatus ()
	{
		int currentLevel = PlayerPrefs.GetInt ("CurrentLevel");
		// The level's flip record is compared against tempFlipCount plus the unsuffixed "Flips"
		// value. "Jumps" plus the level number keeps the highest jump point reached.
		int previousFlipStatus = PlayerPrefs.GetInt ("Flips");
		int previousJumpStatus = PlayerPrefs.GetInt ("Jumps");

		// Stores the most flips of one jump per level under "Flips" plus the level number.
		if (PlayerPrefs.GetInt ("Flips" + currentLevel) < (FlipCounts.tempFlipCount + previousFlipStatus)) {
			PlayerPrefs.SetInt ("Flips" + currentLevel, FlipCounts.tempFlipCount + previousFlipStatus);
		}
		if (PlayerPrefs.GetInt ("Jumps" + currentLevel) < LevelsHandlerScript.point) {
			PlayerPrefs.SetInt ("Jumps" + currentLevel, LevelsHandlerScript.point);
			print("Staus :" + PlayerPrefs.GetInt("Jumps"));
		}
	}

	public void LikeClicked ()
	{
		Application.OpenURL ("market://details?id=com.ixdaren.flip.dive.diving.pool.bounce.master");
		PlayerPrefs.SetInt ("AlreadyRated", 1);
	}

	void GameIsCompleted ()
	{
		CompleteDialoige.SetActive (true);
		// "C_Level" and "T_Levels" both default to level 1; "T_Levels" grows only when the shown
		// level equals it, unlocking one new level.
		int showLevel = PlayerPrefs.GetInt ("C_Level", 1);
		int TotalLevel = PlayerPrefs.GetInt ("T_Levels",1);
		if(showLevel == TotalLevel){
			TotalLevel += 1;
			print("NEXT LEVEL");
			PlayerPrefs.SetInt("T_Levels",TotalLevel);
		}
		showLevel++;
		PlayerPrefs.SetInt ("C_Level", showLevel);
		print("Current LEvel"+showLevel);
		print("TottalLevels LEvel"+TotalLevel);
		StartCoroutine (LevelCompleted ());
	}
    IEnumerator LevelCompleted()
    {       
		// The first completion dialog stays for 3 seconds before the level-complete dialog
		// replaces it.
		yield return new WaitForSeconds (3);
		CompleteDialoige.SetActive (false);
		LevelCompleteDial.SetActive (true);
    }

	public void LoadLevelSelection ()
	{
        Application.LoadLevel ("LevelSelection");
	}


	void completePoint ()
	{
		// Stops player control and rotation, and halts the parent rigidbody without gravity. It
		// shows the start button again, so the next jump waits for input.
		FindObjectOfType<PlayerScript> ().enabled = false;
		PlayerScript.rotate = false;
		PlayerScript.playerRotate = false;
		playerParent.GetComponent<Rigidbody> ().useGravity = false;
		playerParent.GetComponent<Rigidbody> ().velocity = Vector3.zero;
		playerParent.GetComponent<Rigidbody> ().freezeRotation = true;
		FindObjectOfType<PlayerScript> ().DiableColliders ();
		StartButton.SetActive (true);
		DiveButton.SetActive (false);
	}

	void ResetPlayer ()
	{
		FindObjectOfType<PlayerScript> ().enabled = false;
		PlayerScript.rotate = false;
		PlayerScript.playerRotate = false;
		playerParent.GetComponent<Rigidbody> ().useGravity = false;
		playerParent.GetComponent<Rigidbody> ().velocity = Vector3.zero;
		playerParent.GetComponent<Rigidbody> ().freezeRotation = true;
		FindObjectOfType<PlayerScript> ().DiableColliders ();
		StartButton.SetActive (true);
		DiveButton.SetActive (false);
		// This is the only step ResetPlayer adds to the completePoint steps.
		ChangePos = false;
	}

	public void GiveUserReward ()
	{
		StartCoroutine (PlayerResetRoutine ());
	}

	IEnumerator PlayerResetRoutine ()
	{
		// The parent is moved to the last checkpoint pose, then switched off for 0.1 seconds
		// before control resumes.
		playerParent.transform.position = LevelsHandlerScript.lastCheckPointPosition.position;
		playerParent.transform.rotation = LevelsHandlerScript.lastCheckPointPosition.rotation;
		playerParent.gameObject.SetActive (false);
		yield return new WaitForSeconds (0.1f);
		playerParent.gameObject.SetActive (true);
		ResetPlayer ();
		FlopeDialougeVideo.SetActive (false);

		timlimit = false;
		FillTimeAgain ();
		// Flips from the failed jump are dropped so they never reach the records.
		FlipCounts.tempFlipCount = 0;
		FindObjectOfType<PlayerScript> ().enabled = true;
		FindObjectOfType<SmoothFollow> ().enabled = true;
		// The current point's camera view returns to its starting local position, so
		// InitialPositions and CamViews share the point index.
		var initialPosition = InitialPositions[LevelsHandlerScript.point];

		CamViews[LevelsHandlerScript.point].transform.localPosition=new Vector3(initialPosition.transform.localPosition.x,
				initialPosition.transform.localPosition.y,
				initialPosition.transform.localPosition.z);
		
		print(initialPosition.transform.localPosition);

		over = false;
		GetComponent<BoxCollider>().enabled = true;

	}

	void GameOverCall ()
	{
		FailedDialouge.SetActive (true);
	}

	public void ShowFlopedDialouge ()
	{
		JumpsAndFlipsStatus ();
		FlopeDialouge.SetActive (true);
		// The video offer appears 2 seconds after the flop dialog, and setting timlimit there
		// starts the bar draining.
		Invoke ("ShowFlopedVideoDial", 2f);
	}
	void ShowFlopedVideoDial ()
	{
		FlopeDialouge.SetActive (false);
		FlopeDialougeVideo.SetActive (true);
		print("Show floped dilaouge");
			timlimit = true;
	}

	void ActivePlayer ()
	{
		print("Active Player");
		LevelsHandlerScript.point++;
		// Rounds group three points: reaching point 3 starts round 2 and point 6 starts round 3,
		// each announced by RoundsFun.
		if (LevelsHandlerScript.point == 3) {
			CurrentRound = 2;
			StartCoroutine (RoundsFun ());
		}
		if (LevelsHandlerScript.point == 6) {
			CurrentRound = 3;
			StartCoroutine (RoundsFun ());
		}

		FindObjectOfType<LevelsHandlerScript> ().EnableNextPoint ();
		CompleteBox.SetActive (false);
		FlipCounts.tempFlipCount = 0;
		playerParent.gameObject.SetActive (true);
		FindObjectOfType<PlayerScript> ().enabled = true;
		FindObjectOfType<SmoothFollow> ().enabled = true;

		// The camera is retargeted only for points below 9; past that it keeps its previous
		// target.
		if(LevelsHandlerScript.point < 9)
			FindObjectOfType<SmoothFollow> ().target = CamViews[LevelsHandlerScript.point].transform;


		over = false;
		GetComponent<BoxCollider>().enabled = true;
	}

	IEnumerator WaterSplashesonFloped ()
	{
		yield return new WaitForSeconds (0.2f);
		waterSplash.gameObject.SetActive (true);
		yield return new WaitForSeconds (1f);
		ResetPlayer ();
		yield return new WaitForSeconds (0.3f);
		waterSplash.gameObject.SetActive (false);
		playerParent.gameObject.SetActive (false);
		Invoke ("ActivePlayer", 0.1f);
	}
	IEnumerator WaterSplashes ()
	{
		// The splash appears 0.2 s after entry and the player freezes 1 s later. The splash and
		// player hide 0.3 s after that, and ActivePlayer follows 0.1 s later.
		yield return new WaitForSeconds (0.2f);
		waterSplash.gameObject.SetActive (true);
		yield return new WaitForSeconds (1f);
		completePoint ();
		yield return new WaitForSeconds (0.3f);
		waterSplash.gameObject.SetActive (false);
		playerParent.gameObject.SetActive (false);
		Invoke ("ActivePlayer", 0.1f);
	}

}
