using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PoolTests : Game
{
	const string Parent = "Player/CharacterParent";

	/// <summary>
	/// A foot entry, then the wait until the next jump is ready.
	/// </summary>
	string Enter ()
	{
		return Play ("touch Pool Foot", "wait 1.7");
	}

	// An entry is judged once; the last point completes the level and unlocks the next.
	[Fact]
	public void EntriesUpToTheLastPointCompleteTheLevel ()
	{
		ToFlipScene (1, 5);
		Play ("click CharacterAnimatorScript.StopRotateParent", "click CharacterAnimatorScript.Curl", "wait 1");
		string entry = Play ("touch Pool Foot", "touch Pool Head");
		Assert.Contains ("sound WaterSplashSound", entry);
		Assert.Contains ("Pool and Head don't meet", entry);
		Assert.Equal ("1", TextOf ("Canvas/CompleteBox/Flips"));
		Assert.Contains (TextOf ("Canvas/CompleteBox/Cheer"), new[] { "Nice!", "Great!", "Awesome!", "Superb!", "Perfect!" });
		Assert.Equal (1, PlayerPrefs.GetInt ("Flips1"));
		Assert.Equal (5, PlayerPrefs.GetInt ("Jumps1"));
		Play ("wait 1.7");
		Assert.Equal (6, LevelsHandlerScript.point);
		Assert.False (Shown ("Canvas/CompleteBox"));
		Assert.True (Shown (Parent));
		// The most flips of one jump are kept: 2 in this one, 4 in the run.
		Play ("click CharacterAnimatorScript.StopRotateParent", "click CharacterAnimatorScript.Curl", "wait 1");
		Enter ();
		Assert.Equal (2, PlayerPrefs.GetInt ("Flips1"));
		Enter ();
		Play ("touch Pool Foot");
		Assert.True (Shown ("Canvas/CompleteDialog"));
		Assert.Equal (2, PlayerPrefs.GetInt ("T_Levels"));
		Assert.Equal (2, PlayerPrefs.GetInt ("C_Level"));
		Run ("wait 3.1");
		Assert.True (Shown ("Canvas/LevelCompleteDialog"));
		Assert.Contains ("open URL market://", Play ("click CheckPontsScript.LikeClicked"));
		Assert.Equal (1, PlayerPrefs.GetInt ("AlreadyRated"));
	}

	// Rounds 2 and 3 begin at points 3 and 6; the best jump is kept per level.
	[Fact]
	public void RoundsAndBestJumps ()
	{
		PlayerPrefs.SetInt ("Jumps1", 4);
		ToFlipScene (1, 2);
		Enter ();
		Assert.Equal ("2", TextOf ("Canvas/RoundBox/Round"));
		Enter ();
		Enter ();
		Assert.Equal (4, PlayerPrefs.GetInt ("Jumps1"));
		Play ("wait 2");
		Assert.False (Shown ("Canvas/RoundBox"));
		Enter ();
		Assert.Equal ("3", TextOf ("Canvas/RoundBox/Round"));
		Assert.Equal (5, PlayerPrefs.GetInt ("Jumps1"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Jumps2"));
	}

	// Replaying an older level unlocks none; level 8 shows the final dialog at once.
	[Fact]
	public void CompletionUnlocksOnlyFromTheLevelShown ()
	{
		PlayerPrefs.SetInt ("C_Level", 1);
		PlayerPrefs.SetInt ("T_Levels", 3);
		ToFlipScene (8, 5);
		Enter ();
		Enter ();
		Enter ();
		Play ("touch Pool Foot");
		Assert.True (Shown ("Canvas/LevelCompleteDialog"));
		Assert.False (Shown ("Canvas/CompleteDialog"));
		Assert.Equal (3, PlayerPrefs.GetInt ("T_Levels"));
		Assert.Equal (1, PlayerPrefs.GetInt ("C_Level"));
		Play ("click CheckPontsScript.LoadLevelSelection", "wait 1.1", "click LevelSelectionScript.SelectLevel 5", "wait 1.1");
		Enter ();
		Enter ();
		Enter ();
		Play ("touch Pool Foot");
		Assert.Equal (3, PlayerPrefs.GetInt ("T_Levels"));
		Assert.Equal (2, PlayerPrefs.GetInt ("C_Level"));
	}

	// A flop, then the retry offer whose bar runs out in 5 seconds.
	[Fact]
	public void FlopThenTheRetryRunsOut ()
	{
		ToFlipScene ();
		Assert.Contains ("Floped", Play ("touch Pool Body"));
		Assert.True (Shown ("Canvas/FlopDialog"));
		Play ("wait 2.1");
		Assert.False (Shown ("Canvas/FlopDialog"));
		Play ("wait 2.5");
		Assert.Equal (0.5f, Find ("Canvas/RetryDialog/Bar").GetComponent<Image> ().fillAmount, 1);
		Play ("wait 2.6");
		Assert.False (Shown ("Canvas/RetryDialog"));
		Assert.True (Shown ("Canvas/ResultPanel"));
	}

	// Taking the retry puts the diver back on its point with the bar full, ready for an entry.
	[Fact]
	public void RetryTakenAfterAHazard ()
	{
		ToFlipScene (1, 2);
		Play ("click CharacterAnimatorScript.StopRotateParent", "wait 1", "touch Hazard Foot", "wait 3");
		Image bar = Find ("Canvas/RetryDialog/Bar").GetComponent<Image> ();
		Assert.Equal (0.8f, bar.fillAmount, 1);
		Play ("click CheckPontsScript.GiveUserReward", "wait 0.2");
		Assert.False (Shown ("Canvas/RetryDialog"));
		Assert.Equal (1, bar.fillAmount);
		Assert.Equal (new Vector3 (100, 10, 40).ToString (), Find (Parent).transform.position.ToString ());
		Assert.Contains ("Complete cehckpoint", Play ("touch Pool Foot"));
	}

	// 2 coins and 3 flips; the flip award is 3 / 2 rounded down.
	[Fact]
	public void ResultPanelCountsCoinsAndHalfTheFlips ()
	{
		PlayerPrefs.SetInt ("Cash", 10);
		ToFlipScene ();
		Play ("click CharacterAnimatorScript.StopRotateParent", "click CharacterAnimatorScript.Curl", "wait 2.8", "click CharacterAnimatorScript.PlayerStop");
		Play ("touch Coin Head", "touch Coin Foot", "touch Hazard Body", "wait 7.2");
		Assert.Equal ("0", TextOf ("Canvas/ResultPanel/Jumps"));
		Assert.Equal ("3", TextOf ("Canvas/ResultPanel/Flips"));
		Assert.Equal ("3", TextOf ("Canvas/ResultPanel/BestFlips"));
		// The flip award is saved as the panel shows, so leaving at once keeps it.
		Assert.Equal (13, PlayerPrefs.GetInt ("Cash"));
		Play ("wait 0.5");
		Assert.Equal ("2", TextOf ("Canvas/ResultPanel/Coins"));
		Play ("wait 1.6");
		Assert.Equal (13, PlayerPrefs.GetInt ("Cash"));
		Assert.Equal ("3", TextOf ("Canvas/ResultPanel/Coins"));
		Assert.False (Shown ("Canvas/ResultPanel/FlipsAward"));
		Assert.Contains ("load LevelSelection", Play ("click GameFailScript.MapClicked"));
	}

	// A body part collects a coin, with a sound only when Sound is on.
	[Fact]
	public void CoinsAreCollectedByTheDiver ()
	{
		ToFlipScene ();
		Assert.Contains ("sound CoinsSound", Play ("touch Coin Head"));
		Assert.Equal (1, CoinsScript.coins);
		Play ("touch Coin CharacterParent");
		Assert.Equal (1, CoinsScript.coins);
		PlayerPrefs.SetFloat ("Sound", 0);
		Assert.DoesNotContain ("sound", Play ("touch Coin Body"));
		Assert.Equal (2, CoinsScript.coins);
	}

	// The music object outlives loads; the one a later main menu makes removes itself.
	[Fact]
	public void OneMusicObjectAcrossScenes ()
	{
		GameObject music = GameObject.Find ("Music");
		Play ("click MainMenuScript.PlayClicked", "wait 1.1");
		Assert.Same (music, GameObject.Find ("Music"));
		Play ("click CharacterSelectionScript.BackButtonClicked");
		Assert.Same (music, GameObject.Find ("Music"));
		Assert.Single (Regex.Matches (Play ("show"), "\n  Music\n"));
	}
}
