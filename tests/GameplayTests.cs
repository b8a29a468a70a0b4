/*
 * Drives FlipScene through the host's click, touch, wait and press commands, as a player would,
 * and checks the scene, the static counters and the PlayerPrefs that each jump leaves behind. Most
 * tests reach the scene with ToFlipScene, throw and curl the diver through Land, and read the
 * landing's verdict from the lines the host prints. A test's outcome therefore rests on the order
 * and length of its waits. Restart puts the diver back on the same point, so several landings can
 * run in one scene.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class GameplayTests : Game
{
	const string Parent = "Player/CharacterParent";

	/// <summary>
	/// Throws the diver flat, curls it for that long, and lands it on a ring.
	/// </summary>
	string Land (string ring, float curl)
	{
		// The curl time sets the landing angle, at the 400 degrees a second that
		// CurlAndStraightSpinAndCountFlips expects: 0.9 s gives 360, which is upright; 0.05 s
		// gives 20; 0.8 s gives 320, which is -40.
		Play ("click CharacterAnimatorScript.StopRotateParent", "click CharacterAnimatorScript.Curl", "wait " + curl);
		// Only the text printed by this touch and its 2.1 s wait is returned, so a verdict from an
		// earlier landing can't match.
		return Play ("touch " + ring + " CharacterParent", "wait 2.1");
	}

	void Restart ()
	{
		// The 0.1 s wait lets the restart run before the next Land.
		Play ("click GamePlayScript.RestartPoint", "wait 0.1");
	}

	// The chosen character, on level 2's fourth point, with the camera following.
	[Fact]
	public void StartPlacesTheChosenCharacter ()
	{
		// Vehicle2Status 1 marks character 2 as owned, as a purchase would, so it can be selected.
		// The Cash of 7 is read back from the HUD at the end.
		PlayerPrefs.SetInt ("Vehicle2Status", 1);
		PlayerPrefs.SetInt ("Cash", 7);
		// Two right arrows move the shelf from character 0 to character 2.
		Play ("click MainMenuScript.PlayClicked", "wait 1.1", "click CharacterSelectionScript.RightClicked", "click CharacterSelectionScript.RightClicked");
		// One right arrow moves to level 2, and SelectLevel 3 picks zero-based sub-level 3, its
		// fourth point.
		Play ("click CharacterSelectionScript.SelectButtonClicked", "wait 2.1", "click LevelSelectionScript.RightClicked", "click LevelSelectionScript.SelectLevel 3", "wait 1.1");

		// Points sit 100 apart in x per level and 20 apart in z per point, so level 2, point 3 is
		// at (200, 10, 60). Comparing ToString output matches at the precision it prints.
		Assert.Equal (new Vector3 (200, 10, 60).ToString (), Find ("Player").transform.position.ToString ());
		Assert.True (Shown (Parent + "/Char2"));
		Assert.False (Shown (Parent + "/Char0"));
		Assert.Equal ("Char2", characterManagerScript.SelectedCharcter.name);
		Assert.Equal (1, AudioListener.volume);
		Play ("wait 0.2");
		Transform cam = Find ("Cam").transform;
		Assert.Null (cam.parent);
		Assert.Equal (new Vector3 (0, 3, -8).ToString (), (cam.position - Find (Parent).transform.position).ToString ());
		Play ("wait 2");
		Assert.Equal ("7", TextOf ("Canvas/HUD/Cash"));
	}

	[Fact]
	public void TiltFreezesWhereStoppedAndThrows ()
	{
		ToFlipScene ();
		// RotateParent tilts the diver for 1 s, reaching 30 degrees. That tilt is checked again
		// half a second after the stop, to show that the stop holds it.
		Play ("click CharacterAnimatorScript.RotateParent", "wait 1", "click CharacterAnimatorScript.StopRotateParent");
		// Only the speed is compared, to one decimal place: 15 × 0.2588 = 3.882 forward and 2 up
		// give √(4 + 15.07) ≈ 4.37.
		Rigidbody body = Find (Parent).GetComponent<Rigidbody> ();
		// 15 times the tilt's quaternion x (sin 15 degrees) forward, and 2 up.
		Assert.Equal (System.Math.Sqrt (4 + 3.882 * 3.882), System.Math.Sqrt (body.velocity.x * body.velocity.x + body.velocity.y * body.velocity.y + body.velocity.z * body.velocity.z), 1);
		Play ("wait 0.5");
		Assert.Equal (30, Find (Parent).transform.eulerAngles.x, 0);
		// Stopping swaps the rotate button for the dive button and leaves the body to physics.
		Assert.True (Shown ("Canvas/DiveButton"));
		Assert.False (Shown ("Canvas/RotateButton"));
		Assert.False (body.isKinematic);
	}

	// Curl turns 400 degrees a second, straight 30.
	[Fact]
	public void CurlAndStraightSpinAndCountFlips ()
	{
		ToFlipScene ();
		// One second of curl at 400 degrees a second passes one full turn, counted as a flip, and
		// leaves 40 degrees.
		Play ("click CharacterAnimatorScript.StopRotateParent", "click CharacterAnimatorScript.Curl", "wait 1");
		Assert.Equal (1, FlipCounts.flipCount);
		Assert.Equal (40, Find (Parent + "/FinalCharacter").transform.localEulerAngles.x, 0);
		// Two seconds straight at 30 degrees a second add 60, for 100 degrees. Unity reports that
		// pitch as an x of 80, with y and z at 180. The flip count stays at 1.
		Play ("click CharacterAnimatorScript.Straight", "wait 2");
		Assert.Equal (1, FlipCounts.flipCount);
		Assert.Equal (80, Find (Parent + "/FinalCharacter").transform.localEulerAngles.x, 0);
	}

	// An upright landing on the centre with a diamond.
	[Fact]
	public void UprightLandingStandsAndScores ()
	{
		ToFlipScene ();
		Play ("touch Diamond CharacterParent");
		// A 0.9 s curl lands at 360 degrees, upright, and the centre ring gives 3 stars.
		Assert.Contains ("Sedha kro", Land ("CenterRing", 0.9f));
		Assert.Equal (3, PlayerPrefs.GetInt ("Star1Sub0"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Cash"));
		// The total is out of 18, six points of 3 stars each. 3 is below the 15 that brings up the
		// next-level dialog.
		Assert.Equal ("3 / 18", TextOf ("Canvas/CompleteDialog/Stars"));
		Assert.False (Shown ("Canvas/LevelCompleteDialog"));
	}

	// Upright is within 30 degrees of 0; a head landing or any other angle goes ragdoll, scoring
	// nothing; the best stars stay.
	[Fact]
	public void LandingRules ()
	{
		ToFlipScene ();
		// 0.05 s makes 20 degrees, inside 30, so the outer ring's 1 star is stored.
		Assert.Contains ("Sedha kro", Land ("OuterRing", 0.05f));
		Assert.Equal (1, PlayerPrefs.GetInt ("Star1Sub0"));
		Restart ();
		// 0.1 s makes 40 degrees, past the 30 limit.
		Assert.Contains ("RAGDOLL", Land ("CenterRing", 0.1f));
		Restart ();
		// 0.8 s makes 320 degrees, that is -40.
		Assert.Contains ("RAGDOLL", Land ("CenterRing", 0.8f));
		Restart ();
		// 0.85 s makes 340 degrees, that is -20, which is upright. The inner ring gives 2 stars,
		// raising the best.
		Assert.Contains ("Sedha kro", Land ("InnerRing", 0.85f));
		Assert.Equal (2, PlayerPrefs.GetInt ("Star1Sub0"));
		Restart ();
		// With the head touching the ring first, the upright 0.9 s landing still goes ragdoll.
		Play ("touch CenterRing Head");
		Assert.Contains ("RAGDOLL", Land ("CenterRing", 0.9f));
		Restart ();
		// This upright outer landing earns 1 star, but the stored best of 2 stays, and so does the
		// dialog's total.
		Land ("OuterRing", 0.9f);
		Assert.Equal (2, PlayerPrefs.GetInt ("Star1Sub0"));
		Assert.Equal ("2 / 18", TextOf ("Canvas/CompleteDialog/Stars"));
	}

	// The next-level dialog at 15 stars shows once a scene; an interstitial on every second landing.
	[Fact]
	public void NextLevelDialogOnceAndEverySecondInterstitial ()
	{
		// Five points at 3 stars give 15, so the first landing's star lifts the level past the
		// dialog's threshold.
		for (int sub = 1; sub < 6; sub++)
			PlayerPrefs.SetInt ("Star1Sub" + sub, 3);
		ToFlipScene ();
		string[] landings = new string[3];
		for (int i = 0; i < 3; i++) {
			landings [i] = Land ("OuterRing", 0.9f);
			Assert.Equal (i == 0, Shown ("Canvas/LevelCompleteDialog"));
			if (i == 0)
				Find ("Canvas/LevelCompleteDialog").SetActive (false);
			Restart ();
		}
		// Counts the interstitial lines printed per landing: one for the first and third, none for
		// the second.
		Assert.Equal (new[] { 1, 0, 1 }, landings.Select (s => Regex.Matches (s, "ad shown").Count));
	}

	[Fact]
	public void ObstacleHitGoesRagdoll ()
	{
		ToFlipScene ();
		// The hit prints its verdict within 0.9 s. The complete dialog only comes between 0.9 and
		// 1.1 s after the touch, with the HUD hidden.
		Assert.Contains ("RAGDOLLLLL On Hit", Play ("touch Obstacle CharacterParent", "wait 0.9"));
		Assert.False (Shown ("Canvas/CompleteDialog"));
		Play ("wait 0.2");
		Assert.True (Shown ("Canvas/CompleteDialog"));
		Assert.False (Shown ("Canvas/HUD"));
	}

	// The next point, then the wrap from the sixth to the first, then the same point again.
	[Fact]
	public void NextAndRestartPoint ()
	{
		PlayerPrefs.SetInt ("Star1Sub0", 2);
		// Level 1's zero-based sub-level 4 is its fifth point.
		ToFlipScene (1, 4);
		Land ("CenterRing", 0.9f);
		Play ("click GamePlayScript.NextPoint");
		Assert.Equal (5, PlayerPrefs.GetInt ("SubLevel"));
		// Points lie 20 apart in z, so point 5 sits at 100.
		Assert.Equal (100, Find ("Player").transform.position.z, 2);
		Land ("CenterRing", 0.9f);
		Play ("click GamePlayScript.NextPoint");
		// NextPoint from the sixth point wraps SubLevel back to 0 and the diver back to z 0.
		Assert.Equal (0, PlayerPrefs.GetInt ("SubLevel"));
		Assert.Equal (0, Find ("Player").transform.position.z, 2);
		Assert.True (Shown ("Canvas/HUD/Star1"));
		Assert.False (Shown ("Canvas/HUD/Star2"));
		Play ("click GamePlayScript.RestartPoint");
		Assert.Equal (0, PlayerPrefs.GetInt ("SubLevel"));
		Assert.Single (Object.FindObjectOfType<LevelsHandlerScript> ().transform.GetChild (0).GetComponentsInChildren<Transform> (), t => t.gameObject.activeSelf && t.name.StartsWith ("Point"));
	}

	[Fact]
	public void PauseAndControls ()
	{
		ToFlipScene ();
		// Escape pauses by setting timeScale to 0, and Resume puts it back to 1.
		Play ("press Escape", "wait 0.1");
		Assert.True (Shown ("Canvas/PauseDialog"));
		Assert.Equal (0, Time.timeScale);
		Play ("click GamePlayScript.Resume");
		Assert.False (Shown ("Canvas/PauseDialog"));
		Assert.Equal (1, Time.timeScale);
		// The Controls pref stores the choice (1 for buttons, 2 for steering, 3 for tilt), with
		// the matching tick shown.
		Play ("press Escape", "wait 0.1", "click PauseScript.SelectSteering");
		Assert.Equal (2, PlayerPrefs.GetInt ("Controls"));
		Assert.True (Shown ("Canvas/PauseDialog/SteeringTick"));
		Assert.False (Shown ("Canvas/PauseDialog/ButtonsTick"));
		Play ("click PauseScript.SelectTilt");
		Assert.Equal (3, PlayerPrefs.GetInt ("Controls"));
		Assert.True (Shown ("Canvas/PauseDialog/TiltTick"));
		Play ("click PauseScript.ButtonOption");
		Assert.Equal (1, PlayerPrefs.GetInt ("Controls"));
		Assert.True (Shown ("Canvas/PauseDialog/ButtonsTick"));
		Play ("click GameFailScript1.ResumeClicked");
		Assert.Equal (1, Time.timeScale);
		Play ("click PauseScript.ResumeGame");
		Assert.False (Shown ("Canvas/PauseDialog"));
		// Both restart buttons reload FlipScene, and Home from the pause dialog loads MainMenu.
		Assert.Contains ("load FlipScene", Play ("click GamePlayScript.Restart"));
		Assert.Contains ("load FlipScene", Play ("click PauseScript.RestartGame"));
		Play ("press Escape", "wait 0.1");
		Assert.Contains ("load MainMenu", Play ("click GameFailScript1.HomeClicked"));
	}
}
