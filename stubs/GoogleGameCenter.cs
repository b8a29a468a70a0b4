// Stand-in for the GoogleGameCenter leaderboard sign-in plug-in: no network; it prints what it is given.
using System;

public static class GoogleGameCenter
{
	public static void showLeaderboard (string leaderboardId)
	{
		Console.WriteLine ("leaderboard " + leaderboardId);
	}
}
