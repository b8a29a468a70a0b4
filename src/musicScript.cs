using UnityEngine;

public class musicScript : MonoBehaviour
{
	//to make the music funtioning persistantly to other scene
	private static musicScript instance = null;
	public static musicScript Instance 
	{
		get { return instance; }
	}
	void Awake() 
	{
	// Keeps one music object across scenes; duplicates made when a scene reloads destroy
	// themselves.
	if (instance != null && instance != this) 
	{
		Destroy(this.gameObject);
		return;
	} 
	else 
	{
		instance = this;
	}
	DontDestroyOnLoad(this.gameObject);
	}
}
