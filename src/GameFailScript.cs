/*
 * Fills in a result panel each time it is enabled: the run's jumps and flips, the best values
 * saved for the current level, and a coin count that iTween animates up from zero. The run's coins
 * go into the saved Cash total at once. A coroutine then grants a flip award of half the flip
 * count, animates that figure, and on completion animates the coin text again, up to coins plus
 * award. iTween finds its callbacks by the method names given as strings on this object. The
 * public methods are button handlers that resume time or load a scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameFailScript : MonoBehaviour
{
	public Text jumps;
	public Text flips;
	public Text bestjumps;
	public Text bestflips;
	public Text coins;
	public Text FlipsAwardtext;
	public GameObject FlipsAwardObj;

	/// <summary>
	/// Runs every time the panel is activated, so each activation banks CoinsScript.coins into Cash
	/// again and starts a fresh award coroutine.
	/// </summary>
	void OnEnable () 
	{
		jumps.text = "" + LevelsHandlerScript.point;
		flips.text = "" + FlipCounts.flipCount;

		// Best scores are stored per level under keys built from the level number, for example
		// "Flips3" and "Jumps3" when CurrentLevel is 3; a missing key reads as 0.
		int lvl = PlayerPrefs.GetInt("CurrentLevel");
		int fl = PlayerPrefs.GetInt("Flips"+lvl);
		int jmp = PlayerPrefs.GetInt("Jumps"+lvl);
		bestjumps.text=""+jmp;
		bestflips.text=""+fl;
		// The "onupdate" string must match ChangeCoinText exactly, because iTween calls it by name
		// with the current tweened float.
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, 
			                                   "to", CoinsScript.coins, 
			                                   "time", 0.5f,                                               
				                               "easetype", iTween.EaseType.easeInOutExpo, 
			                                   "onupdate", "ChangeCoinText"));

		int tempCoins =  PlayerPrefs.GetInt("Cash");
		tempCoins += CoinsScript.coins;
		PlayerPrefs.SetInt("Cash",tempCoins);

		StartCoroutine(FlipsAwardFun());
	}

    void ChangeCoinText(float val)
	{
		coins.text =""+ Mathf.RoundToInt(val);
	}

	IEnumerator FlipsAwardFun()
	{
		FlipsAwardObj.SetActive(true);
		// Example: 8 flips gives an award of 4.
		int flipsAward = Mathf.RoundToInt(FlipCounts.flipCount/2);
		// When this tween finishes, UpdateCoinsText starts the second coin animation, so the coin
		// text counts up twice: first to the run's coins, then from there to coins plus award.
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, 
			                                   "to", flipsAward, 
			                                   "time", 1,                                               
				                               "easetype", iTween.EaseType.easeInOutExpo,
				                               "onupdate", "ChangeFlipText",
				                               "oncomplete","UpdateCoinsText"));
		// The award is saved before this wait, so leaving the panel at once keeps it.
		int cash =  PlayerPrefs.GetInt("Cash");
		cash += flipsAward;
		PlayerPrefs.SetInt("Cash",cash);
		// Two seconds outlasts the one-second award tween, so the award figure stays visible
		// briefly before the object is hidden.
		yield return new WaitForSeconds(2.0f);

		FlipsAwardObj.SetActive(false);
	}

	void ChangeFlipText(float newval)
	{
		FlipsAwardtext.text =""+ Mathf.RoundToInt(newval);
	}

	void UpdateCoinsText()
	{
		// Recomputes the award the same way FlipsAwardFun does, so the animated total matches what
		// was added to Cash.
		int flip = Mathf.RoundToInt(FlipCounts.flipCount/2);
		iTween.ValueTo(gameObject, iTween.Hash("from", CoinsScript.coins, 
			                                   "to", CoinsScript.coins+flip, 
			                                   "time", 1,                                               
				                               "easetype", iTween.EaseType.easeInOutExpo,
				                               "onupdate", "ChangeCoinsTextUpdated"));
	}

	void ChangeCoinsTextUpdated(float newval)
	{
		coins.text =""+ Mathf.RoundToInt(newval);
	}

	public void MapClicked()
	{
		Application.LoadLevel("LevelSelection");
	}

	public void CharacterClicked()
	{
		Application.LoadLevel("CharacterSelection");
	}

	public void ResumeClicked()
	{
		Time.timeScale = 1;
	}

	public void restartClicked()
	{ if(PlayerPrefs.GetInt("C_Level")==8 && LevelsHandlerScript.point==9)
		{
			Application.LoadLevel("MainMenu");
		}
		else{
       Application.LoadLevel(Application.loadedLevel);
		}
	}

	public void HomeClicked()
	{
		Application.LoadLevel("MainMenu");
	}
}
