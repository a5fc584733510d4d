// Stand-in for the game-services platform behind Unity's Social API (a sign-in service, not
// rebuilt): showing the leaderboard prints one line.
namespace UnityEngine
{
	public static class Social
	{
		public static void ShowLeaderboardUI () { Host.Print ("Social.ShowLeaderboardUI()"); }
	}
}
