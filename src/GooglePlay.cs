using UnityEngine; 
using UnityEngine.SocialPlatforms;

/// <summary>
/// Static wrapper over Unity's Social API backed by Google Play Games; every entry point falls back
/// to authenticating first when the local user is not signed in.
/// </summary>
public class GooglePlay
{
	// Id of the world ranking leaderboard
	private const string s_leaderboardId = "YOUR_LEADERBOARD_ID";
	// Access to isInitialized, to see if isn't login
	public static bool isInitialized;
	// Variables to check Authentication
	static System.Action<bool> reportOK = null;
	static System.Action<bool> shownUI = null;

	/// <summary>
	/// Authenticate the user with Google Play.
	/// </summary>
	public static void Authenticate()
	{
		Social.localUser.Authenticate(ProcessAuthentication);
	}

	/// <summary>
	/// Processes the authentication.
	/// </summary>
	/// <param name="success">If set to <c>true</c> success.</param>
	static void ProcessAuthentication(bool success)
	{
		if (success)
		{
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool(Lib.Pref.s_hasLoggedIn, true);
			Debug.Log("Successfully Authenticated");
		}
		else
		{
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool(Lib.Pref.s_hasLoggedIn, false);
			Debug.Log("Failed to authenticate with Google Play");
		}
		// Set on both outcomes, so it means "authentication attempt finished", not "signed in";
		// read the LoggedIn pref for the result.
		isInitialized = true;
	}

	/// <summary>
	/// Shows the leaderboard.
	/// </summary>
	public static void ShowLeaderboard(int i_score)
	{
		// Despite the name, this reports the score first and only opens the leaderboard UI after a
		// successful report.
		if (Social.localUser.authenticated)
		{
			PostScore(i_score);
		}
		else
		{
			// Authenticate the user with Google Play.
			Social.localUser.Authenticate(success =>	{
				if (success)
				{
					CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool(Lib.Pref.s_hasLoggedIn, true);
					// The score is captured by the lambda, so the value passed in is the one
					// posted after a delayed sign-in.
					PostScore(i_score);
				}
				else
				{
					Debug.Log("Authentication Failed");
				}
			});
		}
	}

	/// <summary>
	/// Posts the score.
	/// </summary>
	static void PostScore (int i_score)
	{
		Social.ReportScore(i_score, s_leaderboardId, success =>	{
			if (success)
            {
                // On failure the UI is never shown, so a failed report leaves the user with only a
                // log line.
                GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(s_leaderboardId);
            }            
            else
            {
                Debug.Log("ReportScore Failed");
            }
        });
	}

	/// <summary>
	/// Go to the Achievement UI.
	/// </summary>
	public static void AchievementList()
	{
		if (Social.localUser.authenticated)
		{
			GooglePlayGames.PlayGamesPlatform.Instance.ShowAchievementsUI();
		}
		else
		{
			// Authenticate the user with Google Play.
			Social.localUser.Authenticate(success =>	{
				if (success)
				{
					CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool(Lib.Pref.s_hasLoggedIn, true);
					GooglePlayGames.PlayGamesPlatform.Instance.ShowAchievementsUI();
				}
				else
				{
					Debug.Log("Authentication Failed");
				}
			});
		}
	}

	/// <summary>
	/// Reports the progress.
	/// </summary>
	/// <param name="s_achievement">S_achievement.</param>
	/// <param name="cs_Quest">Cs_ quest.</param>
	public static void ReportProgress(string s_achievement, Quest cs_Quest)
	{
		// When not signed in this does nothing and does not try to authenticate, so the quest
		// stays not uploaded and is retried on a later call.
		if (Social.localUser.authenticated)
		{
			// if already uploaded, don't upload more
			if (cs_Quest.b_isUploaded == false)
			{
				// Always reports 100 percent, so each call unlocks the achievement outright rather
				// than adding partial progress.
				Social.ReportProgress(s_achievement, 100f, success =>	{
					if (success)
					{
						// indicate that this is already uploaded
						cs_Quest.b_isUploaded = true;
					}
					else
					{
						Debug.Log("ReportProgress Failed");
					}
				});
			}
		}
	}
}
