/*
 * Checks the character shop, which the constructor opens from the main menu before every test. It
 * covers the price and lock on each character, the rewarded video that pays, buying with a
 * confirm, the no-cash dialog and the arrows.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : Game
{
	public ShopTests ()
	{
		// xUnit builds a new instance for each test, so this runs after Game's constructor has
		// started the host, every time.
		Play ("click MainMenuScript.PlayClicked", "wait 1.1");
	}

	// The video pays for character 1, which is bought and chosen.
	[Fact]
	public void BuyAndSelectACharacter ()
	{
		Play ("click CharacterSelectionScript.RightClicked");
		Assert.True (Shown ("Canvas/Character1"));
		Assert.True (Shown ("Canvas/Locked"));
		Assert.Equal ("5$", TextOf ("Canvas/Price"));
		// After the rewarded video the Cash text reads 5, the price of character 1.
		Assert.Contains ("ad shown: rewarded video", Play ("click CharacterSelectionScript.ShowRewardedAd"));
		Assert.Equal ("5", TextOf ("Canvas/Cash"));
		Play ("click CharacterSelectionScript.BuyButtonClicked");
		Assert.True (Shown ("Canvas/BuyDialog"));
		// Confirming spends the whole 5 and sets Vehicle1Status to 1, which unlocks the character.
		Play ("click CharacterSelectionScript.ConfirmBuy");
		Assert.Equal (0, PlayerPrefs.GetInt ("Cash"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Vehicle1Status"));
		Assert.False (Shown ("Canvas/Locked"));
		// The choice is stored as SelectedChar, and level selection loads between 1.9 and 2.1 s.
		Play ("click CharacterSelectionScript.SelectButtonClicked", "wait 1.9");
		Assert.Equal (1, PlayerPrefs.GetInt ("SelectedChar"));
		Assert.True (Shown ("Canvas/Loading"));
		Assert.Contains ("load LevelSelection", Play ("wait 0.2"));
	}

	[Fact]
	public void ShortOfCashOrLockedOpensTheNoCashDialog ()
	{
		// 49 is one short of character 2's 50$, so Select on it opens the no-cash dialog.
		PlayerPrefs.SetInt ("Cash", 49);
		Play ("click CharacterSelectionScript.RightClicked", "click CharacterSelectionScript.RightClicked", "click CharacterSelectionScript.SelectButtonClicked");
		Assert.True (Shown ("Canvas/NoCashDialog"));
		Assert.False (Shown ("Canvas/BuyDialog"));
		// Character 1 costs 5$, within 49, so Buy opens the buy dialog and not the no-cash one.
		// CancleBuy then leaves cash and status as they were.
		Play ("click CharacterSelectionScript.NocashClicked", "click CharacterSelectionScript.LeftClicked", "click CharacterSelectionScript.BuyButtonClicked");
		Assert.False (Shown ("Canvas/NoCashDialog"));
		Play ("click CharacterSelectionScript.CancleBuy", "wait 2.1");
		Assert.False (Shown ("Canvas/BuyDialog"));
		Assert.Equal (49, PlayerPrefs.GetInt ("Cash"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Vehicle1Status"));
		Assert.Contains ("load MainMenu", Play ("click CharacterSelectionScript.BackButtonClicked"));
	}

	// Character n costs VehiclePrices[n - 1]; each arrow is off at its end.
	[Fact]
	public void PricesAndArrowsAlongTheShelf ()
	{
		// Character 0 has no price. With four characters, the left arrow is off at 0 and the right
		// arrow is off at 3.
		string[] prices = { "", "5$", "50$", "100$" };
		for (int i = 0; i < 4; i++) {
			if (i > 0)
				Play ("click CharacterSelectionScript.RightClicked");
			Play ("wait 0.1");
			Assert.Equal (prices [i], TextOf ("Canvas/Price"));
			Assert.Equal (i > 0, Find ("Canvas/Left").GetComponent<Button> ().enabled);
			Assert.Equal (i < 3, Find ("Canvas/Right").GetComponent<Button> ().enabled);
		}
	}
}
