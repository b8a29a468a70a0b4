/*
 * Places the player at a checkpoint when the gameplay scene starts and whenever the checkpoint
 * changes. This object's children are levels, chosen by the saved CurrentLevel minus one, and each
 * level's children are checkpoints, chosen by SubLevel or by the static point. Other scripts reach
 * it through the static instance and read the static point and lastCheckPointPosition.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelsHandlerScript : MonoBehaviour {

    public static int point;
    int currentLevelNo;

	public static Transform lastCheckPointPosition;
    GameObject SelectedPlayerTemp;
    GameObject RoundsLevel;
    GameObject PlayerPosition;
	GameObject Player;
	GameObject Level;
	GameObject LevelChild;
    public static LevelsHandlerScript instance;

	// Use this for initialization
	void Start () 
	{
		// Needs PlayerInputControllerScript.CurrentPlayer to be set before this Start runs; the
		// player is renamed so scripts that use GameObject.Find("Player") can locate it.
		Player = PlayerInputControllerScript.CurrentPlayer;
		Player.name = "Player";
		instance = this;
		currentLevelNo = PlayerPrefs.GetInt("CurrentLevel");
		print("LEVEL No : "+ currentLevelNo);
		int checkPointNo = PlayerPrefs.GetInt("SubLevel");
		print("Sub Level No In Level HAndler : "+checkPointNo);

		// Example: CurrentLevel 2 and SubLevel 3 activate child 1 of this object and then child 3
		// of that level.
		Level = gameObject.transform.GetChild(currentLevelNo-1).gameObject;
		Level.SetActive(true);
		LevelChild = Level.transform.GetChild(checkPointNo).gameObject;
		LevelChild.SetActive(true);
		print("hakjsdhasjkhdaskd : "+ LevelChild.transform.eulerAngles.y);
		float checkPointYaw = LevelChild.transform.eulerAngles.y;
		print("MIEOSD : "+ checkPointYaw);
		Player.transform.position = LevelChild.transform.position;
		// Only the yaw is read into a separate variable; pitch and roll are copied straight from
		// the checkpoint.
		Player.transform.eulerAngles = new Vector3(LevelChild.transform.eulerAngles.x,
			                                        checkPointYaw,LevelChild.transform.eulerAngles.z);
		lastCheckPointPosition = LevelChild.transform;
		point = checkPointNo;
	}
	
	/// <summary>
	/// Hides checkpoints 0 to 5, then shows child point, so point must lie in 0 to 5 and the level
	/// needs at least six children. The current player is then snapped to that checkpoint's
	/// position and rotation.
	/// </summary>
	public void EnableNextPoint()
	{
		for(int i = 0; i < 6; i++)
		{
			LevelChild = Level.transform.GetChild(i).gameObject;
			LevelChild.SetActive(false);
		}
		Level.transform.GetChild(point).gameObject.SetActive(true);
		print("Active Point : "+Level.transform.GetChild(point).gameObject.name);
		print("NExt POINT");

		lastCheckPointPosition = Level.transform.GetChild(point).gameObject.transform;
		PlayerInputControllerScript.CurrentPlayer.transform.position = lastCheckPointPosition.transform.position;
		PlayerInputControllerScript.CurrentPlayer.transform.rotation = lastCheckPointPosition.transform.rotation;
	}

	public void DeactiveAllLevels()
	{
		int count = gameObject.transform.childCount;
		for(int i=0;i<count;i++)
		{
			gameObject.transform.GetChild(i).gameObject.SetActive(false);
		}

	}
}
