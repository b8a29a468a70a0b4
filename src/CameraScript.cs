/*
 * Keeps the camera at a fixed offset from the current player's first child, taking that offset and
 * its rotation from the player's second child; call ChangePos again whenever the current player
 * changes.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour {

    GameObject player;
    Vector3 offset;
    Transform pos;

    public static CameraScript instance;

	// Use this for initialization
	void Start () {
        ChangePos();
    }

    public void ChangePos()
    {
        player = PlayerInputControllerScript.CurrentPlayer.transform.GetChild(0).gameObject;
        pos = PlayerInputControllerScript.CurrentPlayer.transform.GetChild(1).transform;
        offset = pos.position - player.transform.position;
        transform.rotation = pos.transform.rotation;
        Invoke("ChangeCamRoot", 0.1f);
    }

    /// <summary>
    /// Detaches from any parent, so position then comes only from LateUpdate.
    /// </summary>
    void ChangeCamRoot()
    {
        transform.parent = null;
    }

    // Update is called once per frame
    void LateUpdate () {
        transform.position = player.transform.position + offset;
    }

}
