/*
 * Checks the main menu from a first start: the defaults written to PlayerPrefs, the privacy dialog
 * shown once, and the rate dialog shown on alternate visits until liked. It also covers the music
 * toggle, the exit dialog, the links and the ads. Results are read from the lines the host prints.
 */
using Heyzap;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game
{
	/// <summary>
	/// Going to the shop and back loads the main menu again, which counts as another visit.
	/// </summary>
	void Revisit ()
	{
		Play ("click MainMenuScript.PlayClicked", "wait 1.1", "click CharacterSelectionScript.BackButtonClicked");
	}

	[Fact]
	public void FirstStartWritesDefaultsAndAsksForPrivacyOnce ()
	{
		// These values come from the first start alone, before any command runs.
		Assert.Equal (5f, PlayerPrefs.GetFloat ("Quality"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Music"));
		Assert.Equal (1f, PlayerPrefs.GetFloat ("Sound"));
		Assert.Equal (1, PlayerPrefs.GetInt ("FirstTime"));
		Assert.True (Shown ("Canvas/PrivacyDialog"));
		Assert.True (Shown ("Canvas/MusicOn"));
		Assert.False (Shown ("Canvas/MusicOff"));
		Assert.Contains ("ads started", Printed);
		Assert.True (HZIncentivizedAd.IsAvailable ());

		// Music off is stored, so the revisit shows the off button, and the privacy dialog doesn't
		// come back.
		Play ("click MainMenuScript.SetMusic false");
		Revisit ();
		Assert.False (Shown ("Canvas/PrivacyDialog"));
		Assert.True (Shown ("Canvas/MusicOff"));
		Assert.False (Shown ("Canvas/MusicOn"));
	}

	[Fact]
	public void RateUsShowsOnEverySecondVisitUntilLiked ()
	{
		// The rate dialog is off on the first visit, on for the second and off for the third.
		// After the like, the fourth visit, which would show it, stays clear.
		Assert.False (Shown ("Canvas/RateDialog"));
		Revisit ();
		Assert.True (Shown ("Canvas/RateDialog"));
		Revisit ();
		Assert.False (Shown ("Canvas/RateDialog"));
		Assert.Contains ("open URL market://", Play ("click MainMenuScript.LikeClicked"));
		Assert.Equal (1, PlayerPrefs.GetInt ("AlreadyRated"));
		Revisit ();
		Assert.False (Shown ("Canvas/RateDialog"));
	}

	[Fact]
	public void PlayShowsLoadingThenTheShopASecondLater ()
	{
		// PlayClicked resets SelectedVehicle to 0 and CurrentLevel to 1. The shop loads between
		// 0.9 and 1.1 s.
		PlayerPrefs.SetInt ("SelectedVehicle", 2);
		Assert.Contains ("ad shown: interstitial", Play ("click MainMenuScript.PlayClicked", "wait 0.9"));
		Assert.True (Shown ("Canvas/Loading"));
		Assert.Equal (0, PlayerPrefs.GetInt ("SelectedVehicle"));
		Assert.Equal (1, PlayerPrefs.GetInt ("CurrentLevel"));
		Assert.Contains ("load CharacterSelection", Play ("wait 0.2"));
	}

	[Fact]
	public void EscapeAsksBeforeQuitting ()
	{
		// Escape both shows an interstitial and opens the exit dialog.
		Assert.Contains ("ad shown: interstitial", Play ("press Escape", "wait 0.1"));
		Assert.True (Shown ("Canvas/ExitDialog"));
		Play ("click MainMenuScript.CancleExit");
		Assert.False (Shown ("Canvas/ExitDialog"));
		Assert.Contains ("quit", Play ("click MainMenuScript.ConfirmExit"));
	}

	[Fact]
	public void SettingsAndLinks ()
	{
		Play ("click MainMenuScript.SetMusic false");
		// The music setting also sets the listener's volume, to 0 or 1.
		Assert.Equal (0, AudioListener.volume);
		Assert.Equal (0, PlayerPrefs.GetInt ("Music"));
		Play ("click MainMenuScript.SetMusic true");
		Assert.Equal (1, AudioListener.volume);
		Assert.Equal (1, PlayerPrefs.GetInt ("Music"));
		Assert.Contains ("open URL https://studio.example/privacy-policy.html", Play ("click MainMenuScript.PrivacyClicked"));
		Assert.Contains ("open URL https://play.google.com/store/apps/developer", Play ("click MainMenuScript.MoreAppsClicked"));
		Assert.Contains ("ads GDPR consent False", Play ("click MainMenuScript.SetGDPR false"));
		Assert.Contains ("leaderboard", Play ("click MainMenuScript.ShowLeaderBoard"));
	}
}
