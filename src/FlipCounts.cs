/*
 * Keeps a running total of flips plus a per-jump tally, which checkpoint code resets between
 * jumps.
 */
using UnityEngine;

public class FlipCounts : MonoBehaviour
{
	public static int flipCount;
	public static int tempFlipCount;

	void Start ()
	{
		flipCount = tempFlipCount = 0;
	}

	public void CountFlip ()
	{
		flipCount++;
		tempFlipCount++;
		print("Total Flips" + flipCount);
	}
}
