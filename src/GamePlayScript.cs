/*
 * Drives a level made of checkpoints, here called points. Start resets the shared static flags,
 * shows saved Cash and applies the Music setting; Escape pauses by zeroing Time.timeScale.
 * NextPoint and RestartPoint remove the current player objects, spawn the next player through
 * PlayerInputControllerScript, and have LevelsHandlerScript place it on the checkpoint given by
 * LevelsHandlerScript.point, which NextPoint advances and wraps after six. TotalStarsOfLevels sums
 * the per-checkpoint stars into a saved level total and offers the next level once it reaches 15
 * of 18.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GamePlayScript : MonoBehaviour {

    public static GamePlayScript instance;
	public GameObject CompleteDilouge;
	public GameObject hud;
	public GameObject RotateButton;
	public GameObject DiveButton;
	/// <summary>
	/// Static, so hurdle and player scripts can read these flags without a reference; Start and the
	/// point methods reset them for each attempt.
	/// </summary>
	public static bool isStand;
	public static bool diamondPick;
	public Text diamondsText;
	public Text CurrentLevelText;
	public Text TotalStars;
	/// <summary>
	/// Makes sure the next-level dialogue opens at most once per scene load.
	/// </summary>
	bool isNextLevel;

	public static List<GameObject> rigidbodyList;
    public StarsScript str;

    /// <summary>
    /// Static counter that Start puts back to zero because static values outlive scene reloads.
    /// </summary>
    public static int starcount = 0;

	public GameObject NextLevelDial;
	public GameObject PauseDial;
	// Use this for initialization
	void Start () 
	{  starcount = 0;
		isNextLevel = false;
		isStand = false;
		instance = this;
		diamondPick  = false;
		int coins = PlayerPrefs.GetInt("Cash");
		diamondsText.text = ""+coins;
		int music = PlayerPrefs.GetInt("Music");
		// Any value other than 1, including a missing key read as 0, is treated as muted and
		// written back as 0.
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
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			PauseDial.SetActive(true);
			Time.timeScale = 0;
		}
	}

	public void Resume()
	{
		Time.timeScale = 1;
		PauseDial.SetActive(false);
		
	}

	public void Restart()
	{Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);

	}

	/// <summary>
	/// Six checkpoint star keys, Sub0 to Sub5, are read for the current level; with up to 3 stars
	/// each the level total has a ceiling of 18, as shown in the text. Example: 3+3+3+2+2+2 = 15,
	/// which opens NextLevelDial.
	/// </summary>
	public void TotalStarsOfLevels()
	{
		int lvl = PlayerPrefs.GetInt("CurrentLevel");
		int val0 = PlayerPrefs.GetInt("Star"+lvl+"Sub"+0);
		int val1 = PlayerPrefs.GetInt("Star"+lvl+"Sub"+1);
		int val2 = PlayerPrefs.GetInt("Star"+lvl+"Sub"+2);
		int val3 = PlayerPrefs.GetInt("Star"+lvl+"Sub"+3);
		int val4 = PlayerPrefs.GetInt("Star"+lvl+"Sub"+4);
		int val5 = PlayerPrefs.GetInt("Star"+lvl+"Sub"+5);
		int val = val0 + val1 + val2 + val3 + val4 + val5;
		PlayerPrefs.SetInt("TotalStars"+lvl,val);
		TotalStars.text = PlayerPrefs.GetInt("TotalStars"+lvl)+" / 18";
		int TotalStar = PlayerPrefs.GetInt("TotalStars"+lvl);


		CurrentLevelText.text=""+lvl;
		if(TotalStar >=15  && isNextLevel ==false)
		{  print("New Level Unlock");
			isNextLevel = true;
			NextLevelDial.SetActive(true);
		}
	}

   public void UpdateDiamondsText()
   {
   	// Adds exactly one to Cash per call, and only while diamondPick is set; the point methods
   	// clear the flag again.
   	if(diamondPick)
   	{  int val = PlayerPrefs.GetInt("Cash");
   	   val++;
   	   PlayerPrefs.SetInt("Cash",val);
   	   diamondsText.text=""+ val;
   	}
   }

   public void ShowCompleteDialouge()
   {
       hud.SetActive(false);
   	   CompleteDilouge.SetActive(true);
   }

   public void NextPoint()
   {
   	   Destroy(GameObject.Find("Cam"));
   	   Destroy(GameObject.Find("Player"));
   	   Destroy(GameObject.Find("FinalCharacter"));
   	   CompleteDilouge.SetActive(false);
   	   RotateButton.SetActive(true);
   	   DiveButton.SetActive(false);
   	   // EnableNextPoint moves PlayerInputControllerScript.CurrentPlayer, so the new player is
   	   // spawned first and point is advanced before placement.
   	   PlayerInputControllerScript.instance.NextPlayer();
   	   LevelsHandlerScript.point++;

   	   // Wraps after the sixth checkpoint: point 5 becomes 6 and is reset to 0, keeping it within
   	   // the six children that EnableNextPoint indexes. Apart from the log line, both branches
   	   // then do the same steps.
   	   if(LevelsHandlerScript.point >=6)
   	   { LevelsHandlerScript.point=0;
   	   	 print("Level 000 : "+LevelsHandlerScript.point);
   	   	 LevelsHandlerScript.instance.EnableNextPoint();
   	   	 PlayerPrefs.SetInt("SubLevel",LevelsHandlerScript.point);
         str.UpdateStars();
   	   	 isStand = false;
   	   	 hud.SetActive(true);
   	   	 diamondPick = false;
   	   }
   	   else
   	   {
   	     LevelsHandlerScript.instance.EnableNextPoint();
   	   	 print("Level new  : "+LevelsHandlerScript.point);
   	   	 PlayerPrefs.SetInt("SubLevel",LevelsHandlerScript.point);
          
          str.UpdateStars();
   	   	 isStand = false;
   	   	 hud.SetActive(true);
   	   	 diamondPick = false;
   	   }

   }

   /// <summary>
   /// Same teardown and respawn as NextPoint but without changing point, so the player is placed
   /// back on the current checkpoint.
   /// </summary>
   public void RestartPoint()
   {
   	     Destroy(GameObject.Find("Cam"));
   	   Destroy(GameObject.Find("Player"));
   	   Destroy(GameObject.Find("FinalCharacter"));
   	   CompleteDilouge.SetActive(false);
   	   RotateButton.SetActive(true);
   	   DiveButton.SetActive(false);
   	    PlayerInputControllerScript.instance.NextPlayer();
   	     print("Level 000 : "+LevelsHandlerScript.point);
   	   	 LevelsHandlerScript.instance.EnableNextPoint();
   	   	 PlayerPrefs.SetInt("SubLevel",LevelsHandlerScript.point);
         str.UpdateStars();
   	   	 isStand = false;
   	   	 hud.SetActive(true);
   	   	 diamondPick = false;
   }



	public void HomeClicked()
	{Time.timeScale = 1;
		Application.LoadLevel("MainMenu");
	}

	public void AddRigidBody(List<GameObject> obj)
	{

	}
}
