using UnityEngine;

/// <summary>
/// The diver in the pool flow. CheckPontsScript turns it off while an entry is judged; enabling it
/// again turns the body colliders back on, so the next entry can be judged.
/// </summary>
public class PlayerScript : MonoBehaviour
{
	public static bool rotate;
	public static bool playerRotate;
	public Collider[] cols;

	void OnEnable ()
	{
		foreach (Collider col in cols) {
			col.enabled = true;
		}
	}

	public void DiableColliders ()
	{
		foreach (Collider col in cols) {
			col.enabled = false;
		}
	}
}
