using UnityEngine;
using Xunit;

public class LimbTests : Game
{
	// The arm and the leg follow the body's angle, 5 degrees inside their hinge limits of -60..60;
	// the leg inverts it.
	[Fact]
	public void LimbsFollowTheBoneInsideTheirLimits ()
	{
		ToFlipScene ();
		Transform body = Find ("Player/CharacterParent/FinalCharacter/Body").transform;
		HingeJoint arm = Find ("Player/CharacterParent/FinalCharacter/Arm").GetComponent<HingeJoint> ();
		HingeJoint leg = Find ("Player/CharacterParent/FinalCharacter/Leg").GetComponent<HingeJoint> ();

		body.localEulerAngles = new Vector3 (350, 0, 0);
		Play ("wait 0.1");
		Assert.Equal (-10, arm.spring.targetPosition, 2);
		Assert.Equal (10, leg.spring.targetPosition, 2);

		body.localEulerAngles = new Vector3 (80, 0, 0);
		Play ("wait 0.1");
		Assert.Equal (55, arm.spring.targetPosition, 2);
		Assert.Equal (-55, leg.spring.targetPosition, 2);
	}
}
