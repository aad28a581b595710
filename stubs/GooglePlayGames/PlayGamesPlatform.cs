// Stand-in for the Google Play Games plugin's PlayGamesPlatform: shows (prints) the leaderboard and
// achievements that were reported through Social on this machine.
using UnityEngine;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();

		public static void Activate() { Debug.Log("PlayGames: activated"); }

		public void ShowLeaderboardUI(string leaderboardId)
		{
			long score;
			Debug.Log("PlayGames leaderboard " + leaderboardId + ": " + (Social.scores.TryGetValue(leaderboardId, out score) ? "best score " + score : "no scores"));
		}

		public void ShowAchievementsUI()
		{
			Debug.Log("PlayGames achievements: " + Social.achievements.Count + " reported");
			foreach (var achievement in Social.achievements) Debug.Log("  " + achievement.Key + " " + achievement.Value + "%");
		}
	}
}
