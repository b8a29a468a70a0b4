using UnityEngine;

/// <summary>
/// HUD stars: shows as many as the best stored for the current level and sub-level.
/// </summary>
public class StarsScript : MonoBehaviour
{
	public GameObject[] stars;

	public void UpdateStars ()
	{
		int level = PlayerPrefs.GetInt ("CurrentLevel");
		int subLevel = PlayerPrefs.GetInt ("SubLevel");
		int count = PlayerPrefs.GetInt ("Star" + level + "Sub" + subLevel);
		for (int i = 0; i < stars.Length; i++) {
			stars [i].SetActive (i < count);
		}
	}
}
