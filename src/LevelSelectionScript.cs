/*
 * Level selection menu. One panel per level is shown at a time, with levelNo as the panel index
 * and the saved CurrentLevel kept one higher. Awake starts on level 1 and applies the Music
 * setting. Update disables the arrow buttons at either end so the arrows cannot step outside the
 * panel array. Picking a sub-level saves it as SubLevel, may show an interstitial ad, and loads
 * the gameplay scene one second later.
 */
using UnityEngine;
using UnityEngine.UI;
using Heyzap;
using UnityEngine.SceneManagement;

	public class LevelSelectionScript : MonoBehaviour {
		int selectedLevel;
		public GameObject Loading;
		public GameObject[] Levelspanels;
		public GameObject right;
		public GameObject left;
		public Text totalStarsText;
	    int levelNo;
	    int currentlevel;


		void Awake () 
		{
			levelNo = 0;
			 // Always resets the saved level to 1 on entry, which matches levelNo starting at
			 // panel 0.
			 PlayerPrefs.SetInt("CurrentLevel",1);
		     currentlevel = PlayerPrefs.GetInt("CurrentLevel");
		     totalStarsText.text=""+PlayerPrefs.GetInt("TotalStars"+currentlevel)+" / 18";

			int music = PlayerPrefs.GetInt("Music");
			if(music == 1)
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
		
		// Update is called once per frame
		void Update () 
		{
			// Disabling the arrow at each end is what keeps levelNo inside 0 to
			// Levelspanels.Length-1 for the increments and decrements below.
			if(levelNo == Levelspanels.Length-1)
			{
				right.GetComponent<Button>().enabled = false;
			}
			else
			{
				right.GetComponent<Button>().enabled = true;
			}
			if(levelNo == 0)
			{ left.GetComponent<Button>().enabled = false;}
			else
			{left.GetComponent<Button>().enabled = true;}
		}

		void HideAllLevels()
		{
			for(int i=0;i<Levelspanels.Length;i++)
			{
				Levelspanels[i].SetActive(false);
			}

		}

		public void LeftClicked()
		{
			int currentLevel = PlayerPrefs.GetInt("CurrentLevel");
			// CurrentLevel and levelNo move together, so after going from panel 2 to panel 1 the
			// saved level is 2 and the star total shown is read from TotalStars2.
			currentLevel--;
			PlayerPrefs.SetInt("CurrentLevel",currentLevel);
		    levelNo--;
		    HideAllLevels();
		    Levelspanels[levelNo].SetActive(true);
		     totalStarsText.text=""+PlayerPrefs.GetInt("TotalStars"+currentLevel)+" / 18";

		}
		public void RightClicked()
		{
			int currentLevel = PlayerPrefs.GetInt("CurrentLevel");
			currentLevel++;
			PlayerPrefs.SetInt("CurrentLevel",currentLevel);
		    levelNo++;
			HideAllLevels();
			Levelspanels[levelNo].SetActive(true);
			totalStarsText.text=""+PlayerPrefs.GetInt("TotalStars"+currentLevel)+" / 18";

		}
		public void BackClicked()
		{
			Application.LoadLevel("CharacterSelection");
		}

		public void SelectLevel(int level)
		{  PlayerPrefs.SetInt("SubLevel",level);
		    Loading.SetActive(true);

			   if (HZInterstitialAd.IsAvailable())
	{
       HZInterstitialAd.Show();
	}

       // The one-second delay gives the loading panel and any ad a chance to appear before the
       // scene changes.
       Invoke ("LoadLevelss", 1.0f);
			
		}

		void LoadLevelss()
		{
            Application.LoadLevel("FlipScene");
		}

		void HideAllPanels()
		{
			foreach(GameObject ob in Levelspanels)
			{
				ob.SetActive(false);
			}

		}

		public void ActiveLevel(int val)
		{ HideAllPanels();
			Levelspanels[val].SetActive(true);
		}
		

	}
