using UnityEngine;


/// <summary>
/// Activates the chosen character from "SelectedVehicle" and shares it through SelectedCharcter for
/// other scripts.
/// </summary>
public class characterManagerScript : MonoBehaviour
{
	public GameObject[] characters;	
	public static GameObject SelectedCharcter;

	void Awake ()
	{
		// Reads "SelectedVehicle", unlike CharacterAnimatorScript, which reads "SelectedChar".
		int selectedVehicle = PlayerPrefs.GetInt ("SelectedVehicle");
		if (selectedVehicle < 0) {
			selectedVehicle = 0;
		}
		print("SElected Char"+selectedVehicle);
		characters [selectedVehicle].SetActive (true);
		SelectedCharcter = characters [selectedVehicle];

	}

}
