/*
 * Each frame, makes this hinge joint's spring chase another transform's local X rotation.
 */
using UnityEngine;

public class ArmsMove : MonoBehaviour
{

	public HingeJoint hj;

	// Use this for initialization
	void Start ()
	{
		hj = GetComponent<HingeJoint> ();
	}
	public Transform obj;
	public bool invert;
	// Update is called once per frame
	void Update ()
	{
		JointSpring js = hj.spring;
		js.targetPosition = obj.localEulerAngles.x;
		// Euler angles come in 0–360, so 350 becomes -10 to match signed joint limits.
		if (js.targetPosition > 180)
			js.targetPosition = js.targetPosition - 360;
		
		js.targetPosition = Mathf.Clamp (js.targetPosition, hj.limits.min + 5, hj.limits.max - 5);
		if (invert)
			js.targetPosition *= -1;
		
		hj.spring = js; 
	}
}
