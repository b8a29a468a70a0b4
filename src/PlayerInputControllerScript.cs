using UnityEngine;

/// <summary>
/// Spawns the player from its prefab; the first one in Awake, so that scripts reading CurrentPlayer
/// in their Start find it.
/// </summary>
public class PlayerInputControllerScript : MonoBehaviour
{
	public static PlayerInputControllerScript instance;
	public static GameObject CurrentPlayer;
	public GameObject playerPrefab;

	void Awake ()
	{
		instance = this;
		NextPlayer ();
	}

	public void NextPlayer ()
	{
		CurrentPlayer = Instantiate (playerPrefab);
		CurrentPlayer.name = "Player";
	}
}
