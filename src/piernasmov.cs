/*
 * Each frame, drives a hinge joint's spring target from the local X rotation of the objetivo
 * transform, so the joint follows it. The angle is shifted into -180 to 180, kept 5 degrees inside
 * the joint limits, and negated when invertido is set.
 */
using UnityEngine;

public class piernasmov : MonoBehaviour {

	public HingeJoint hj;
	public Transform objetivo;
	public bool invertido;
	// Use this for initialization
	void Start () 
	{
		hj = GetComponent<HingeJoint>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// JointSpring is a struct, so the copy has to be written back to hj.spring at the end for
		// the change to take effect.
		JointSpring js = hj.spring;
		js.targetPosition = objetivo.localEulerAngles.x;
		if(js.targetPosition >180)
			js.targetPosition = js.targetPosition - 360;
		// Example: limits -60 to 60 and an X angle of 300 give -60, then -55 after the clamp, then
		// 55 if invertido is set.
		js.targetPosition = Mathf.Clamp(js.targetPosition, hj.limits.min + 5, hj.limits.max-5);
		if(invertido)
			js.targetPosition = js.targetPosition*-1;
		hj.spring = js;
	}
}
