// Stand-in for SmoothFollow, a camera script that a Unity project imports: each LateUpdate the camera
// takes its target's place and rotation. Written from this project's calls, not the script's code.
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
	public Transform target;

	void LateUpdate ()
	{
		if (target) {
			transform.position = target.position;
			transform.rotation = target.rotation;
		}
	}
}
