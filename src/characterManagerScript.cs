using UnityEngine;


/// <summary>
/// Activates the chosen character from "SelectedChar" and shares it through SelectedCharcter for
/// other scripts.
/// </summary>
public class characterManagerScript : MonoBehaviour
{
	public GameObject[] characters;	
	public static GameObject SelectedCharcter;

	void Awake ()
	{
		// Reads "SelectedChar", written by the character selection screen, as
		// CharacterAnimatorScript does.
		int selectedVehicle = PlayerPrefs.GetInt ("SelectedChar");
		if (selectedVehicle < 0) {
			selectedVehicle = 0;
		}
		print("SElected Char"+selectedVehicle);
		characters [selectedVehicle].SetActive (true);
		SelectedCharcter = characters [selectedVehicle];

	}

}
