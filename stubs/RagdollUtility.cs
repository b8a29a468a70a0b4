// Stand-in for RootMotion.FinalIK.RagdollUtility, from an outside package that a Unity project imports:
// the ragdoll is on when the bodies below it are no longer kinematic, so physics moves them. Written
// from this project's calls, not the package's code.
using UnityEngine;

namespace RootMotion.FinalIK
{
	public class RagdollUtility : MonoBehaviour
	{
		public void EnableRagdoll ()
		{
			SetKinematic (false);
		}

		public void DisableRagdoll ()
		{
			SetKinematic (true);
		}

		void SetKinematic (bool kinematic)
		{
			foreach (Rigidbody body in GetComponentsInChildren<Rigidbody> ())
				body.isKinematic = kinematic;
		}
	}
}
