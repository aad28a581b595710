// Stand-in for Unity's Social API (UnityEngine.Social, UnityEngine.SocialPlatforms) as run by the
// Google Play Games plugin: a local player signs in at once; reports are printed and kept for this run.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		public static readonly LocalUser localUser = new LocalUser();
		// Best score per leaderboard and progress per achievement, reported in this run
		internal static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		internal static readonly Dictionary<string, double> achievements = new Dictionary<string, double>();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Debug.Log("Social: score " + score + " reported to " + board + (localUser.authenticated ? "" : " (not signed in)"));
			if (localUser.authenticated && (!scores.ContainsKey(board) || scores[board] < score)) scores[board] = score;
			callback(localUser.authenticated);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Debug.Log("Social: achievement " + achievementID + " progress " + progress + (localUser.authenticated ? "" : " (not signed in)"));
			if (localUser.authenticated) achievements[achievementID] = progress;
			callback(localUser.authenticated);
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public class LocalUser
	{
		public bool authenticated;

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			Debug.Log("Social: local player signed in");
			callback(true);
		}
	}
}
