/*
 * Pause menu state and control-scheme selection. Showing and hiding the dialogue freezes or
 * restores Time.timeScale, and the restart, home and resume handlers put time back to 1 and clear
 * the static gamePaused flag. The three select methods save a Controls value (1 buttons, 2
 * steering, 3 tilt) and show only the matching control object and tick mark.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseScript : MonoBehaviour 
{
	public GameObject Pausedialouge;
	public GameObject ButtonsTick;
	public GameObject SteeringTick;
	public GameObject TiltTick;
	public GameObject Buttonss;
	public GameObject Steering;
	public static bool gamePaused ;
	// Use this for initialization
	void Start () 
	{
		gamePaused = false;
	}
	
	void ShowPauseDialouge()
	{
		Pausedialouge.SetActive(true);
		Time.timeScale = 0;
	}
	void HidePauseDialouge()
	{
		Pausedialouge.SetActive(false);
		Time.timeScale = 1;
	}

	public void RestartGame()
	{
		Application.LoadLevel(Application.loadedLevel);
		Time.timeScale = 1;
		gamePaused = false;
		HidePauseDialouge();
	}

	public void GoToHome()
	{
		gamePaused = false;
		Time.timeScale = 1;
		Application.LoadLevel("MainMenu");
	}

	public void ResumeGame()
	{
		gamePaused = false;
		Time.timeScale = 1;
		HidePauseDialouge();
	}

	public void SelectTilt()
	{
		PlayerPrefs.SetInt("Controls",3);
		Buttonss.SetActive(false);
		ButtonsTick.SetActive(false);
		Steering.SetActive(false);
		SteeringTick.SetActive(false);
		// Tilt shows no on-screen control object, only its tick mark.
		TiltTick.SetActive(true);
	}
	public void SelectSteering()
	{
		PlayerPrefs.SetInt("Controls",2);
		Buttonss.SetActive(false);
		ButtonsTick.SetActive(false);
		Steering.SetActive(true);
		TiltTick.SetActive(false);
		SteeringTick.SetActive(true);
	}
	public void ButtonOption()
	{
		PlayerPrefs.SetInt("Controls",1);
		Buttonss.SetActive(true);
		ButtonsTick.SetActive(true);
		Steering.SetActive(false);
		TiltTick.SetActive(false);
		SteeringTick.SetActive(false);
	}
}
