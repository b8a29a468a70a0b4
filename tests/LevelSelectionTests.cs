/*
 * Walks the level selection screen, reached through the main menu and the character shop. It
 * checks how stored stars, locks and the arrow buttons follow the level shown. A level unlocks
 * once the level before it holds 15 stars.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectionTests : Game
{
	// The stored stars show on level 2's points, and a sub-level is chosen.
	[Fact]
	public void BrowseAndSelectASubLevel ()
	{
		// TotalStars1 at 15 unlocks level 2, and level 2's TotalStars2 is shown out of 18.
		PlayerPrefs.SetInt ("TotalStars1", 15);
		PlayerPrefs.SetInt ("TotalStars2", 5);
		PlayerPrefs.SetInt ("Star2Sub4", 2);
		ToLevelSelection ();
		Play ("click LevelSelectionScript.RightClicked");
		Assert.Equal (2, PlayerPrefs.GetInt ("CurrentLevel"));
		Assert.Equal ("5 / 18", TextOf ("Canvas/TotalStars"));
		Assert.True (Shown ("Canvas/Level2/Point4/Star1"));
		Assert.False (Shown ("Canvas/Level2/Point4/Star2"));
		Assert.False (Shown ("Canvas/Level2/Lock4"));
		// Selecting stores SubLevel and shows the loading screen, and the scene loads between 0.9
		// and 1.1 s.
		Play ("click LevelSelectionScript.SelectLevel 4", "wait 0.9");
		Assert.Equal (4, PlayerPrefs.GetInt ("SubLevel"));
		Assert.True (Shown ("Canvas/Loading"));
		Assert.Contains ("load FlipScene", Play ("wait 0.2"));
	}

	[Fact]
	public void LevelLockedBelowFifteenStarsOnThePreviousOne ()
	{
		// 14 stars, one short of 15, keep level 3 locked.
		PlayerPrefs.SetInt ("TotalStars2", 14);
		ToLevelSelection ();
		Play ("click LevelSelectionScript.RightClicked", "click LevelSelectionScript.RightClicked");
		Assert.True (Shown ("Canvas/Level3/Lock0"));
		Assert.False (Shown ("Canvas/Level3/Point0"));
		Assert.Contains ("load CharacterSelection", Play ("click LevelSelectionScript.BackClicked"));
	}

	[Fact]
	public void ArrowsAreOffAtEachEnd ()
	{
		ToLevelSelection ();
		// The arrows move through locked levels too. Left is off only at level 1, and right only
		// at level 8.
		for (int level = 1; level <= 8; level++) {
			if (level > 1)
				Play ("click LevelSelectionScript.RightClicked");
			Play ("wait 0.1");
			Assert.Equal (level, PlayerPrefs.GetInt ("CurrentLevel"));
			Assert.Equal (level > 1, Find ("Canvas/Left").GetComponent<Button> ().enabled);
			Assert.Equal (level < 8, Find ("Canvas/Right").GetComponent<Button> ().enabled);
		}
		Play ("click LevelSelectionScript.LeftClicked");
		Assert.Equal (7, PlayerPrefs.GetInt ("CurrentLevel"));
		Assert.True (Shown ("Canvas/Level7"));
	}
}
