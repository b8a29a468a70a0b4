/*
 * Button handlers that restore normal time scale or return to MainMenu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameFailScript1 : MonoBehaviour
{
	public void ResumeClicked()
	{
		Time.timeScale = 1;
	}

	public void HomeClicked()
	{
		SceneManager.LoadScene("MainMenu");
	}
}
