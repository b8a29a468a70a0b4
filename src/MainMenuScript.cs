/*
 * Main menu. Start starts the Heyzap ad SDK, restores normal time, decides whether to show the
 * rate prompt, writes default settings and shows the privacy dialogue on first launch, prefetches
 * a rewarded ad, and syncs the sound on/off icons and listener volume to the saved Music value.
 * The remaining methods are button handlers for play, exit, rating, links, leaderboard, consent
 * and music.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Heyzap;

public class MainMenuScript : MonoBehaviour {

	public GameObject ExitDialouge;
	public GameObject Loading;
	public GameObject RateDialouge;
	public GameObject PrivacyDial;
	public GameObject sOn;
	public GameObject sOff;

	public void ShowLeaderBoard()
	{
		GoogleGameCenter.showLeaderboard("YOUR_LEADERBOARD_ID");
	}

	public void SetGDPR(bool status)
	{
		HeyzapAds.SetGdprConsent(status);
	}

	public void PrivacyClicked()
	{
		Application.OpenURL("https://studio.example/privacy-policy.html");
	}

	void Start () 
	{	HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", 0);
		// Scenes left while paused arrive here with a timeScale of 0, and Invoke in PlayClicked
		// would not fire while time is stopped.
		Time.timeScale = 1;
		ShowRateUs();
		// FirstTime reads as 0 only before it has been saved, so these defaults and the privacy
		// dialogue apply on the first launch alone.
		if(PlayerPrefs.GetInt("FirstTime")==0)
		{
			PlayerPrefs.SetFloat("Quality",5.0f);
			PlayerPrefs.SetInt("Music",1);
			PlayerPrefs.SetFloat("Sound",1.0f);
			PlayerPrefs.SetInt("FirstTime",1);
			PrivacyDial.SetActive(true);
		}
		HZIncentivizedAd.Fetch();
		int music = PlayerPrefs.GetInt("Music");
		if(music == 1)
		{ print("ONNN");
			sOn.SetActive(true);
			sOff.SetActive(false);
			AudioListener.volume = 1.0f;
			PlayerPrefs.SetInt("Music",1);
		}
		else
		{print("OFFF");
			sOn.SetActive(false);
			sOff.SetActive(true);
			AudioListener.volume  = 0.0f;
			PlayerPrefs.SetInt("Music",0);
		}
	}

	void ShowRateUs()
	{
		int alreadyRated = PlayerPrefs.GetInt("AlreadyRated",0);
		int countRate = PlayerPrefs.GetInt("RateCont",0);
		// The counter goes up on every menu visit, so the prompt appears on every second visit:
		// count 0 hides it and saves 1, and count 1 shows it if the player has not rated yet.
		if(countRate%2 == 1 && alreadyRated == 0)
		{
			RateDialouge.SetActive(true);
		}
		else
		{
			RateDialouge.SetActive(false);
		}
		countRate++;
		PlayerPrefs.SetInt("RateCont",countRate);
	}

	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			ShowExitdialouge();
		}
	}

	public void PlayClicked()
	{  PlayerPrefs.SetInt("SelectedVehicle",0);
		PlayerPrefs.SetInt("CurrentLevel",1);

		Loading.SetActive(true);
		if (HZInterstitialAd.IsAvailable())
	{
       HZInterstitialAd.Show();
	}
        Invoke ("LoadLevels", 1.0f);
	}

	void LoadLevels()
	{
        Application.LoadLevel("CharacterSelection");
	}

	public void ConfirmExit () 
	{ 
      Application.Quit();
	}

	public void CancleExit()
	{
		ExitDialouge.SetActive(false);
	}

	public void ShowExitdialouge()
	{
		ExitDialouge.SetActive(true);
		if (HZInterstitialAd.IsAvailable())
	{
       HZInterstitialAd.Show();
	}
	}

	public void LikeClicked()
	{
		Application.OpenURL("market://details?id=com.example.flippy.star.flip.tricks.flippinggames");
		// Once set, this flag stops ShowRateUs from ever showing the prompt again.
		PlayerPrefs.SetInt("AlreadyRated",1);
	}
    
	public void MoreAppsClicked()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

	/// <summary>
	/// Does not change the sOn/sOff icons; only Start sets them from the saved value.
	/// </summary>
	public void SetMusic(bool status)
	{if(status)
	{ print("ONNN");
			AudioListener.volume = 1.0f;
			PlayerPrefs.SetInt("Music",1);
	}
	else
		{print("OFFF");
			AudioListener.volume  = 0.0f;
			PlayerPrefs.SetInt("Music",0);
		}
	}

	
}
