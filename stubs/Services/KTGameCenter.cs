// Plain stand-in for the KTGameCenter Game Center plugin (a sign-in service), not rebuilt: the player is never
// signed in. Authenticate answers through GCUserAuthenticated once a handler is registered, and a submitted
// score is answered through GCScoreSubmitted with that error.
using UnityEngine;

public class KTGameCenter
{
	public const string NotSignedIn = "player is not signed in";
	public delegate void UserAuthenticatationDelegate(string status);
	public delegate void ScoreSubmissionDelegate(string leaderboardId, string error);
	public delegate void AchievementSubmissionDelegate(string achievementId, string error);
	public delegate void ResetAchievementsDelegate(string error);

	static KTGameCenter shared;
	UserAuthenticatationDelegate authenticated;
	bool answerPending;

	public static KTGameCenter SharedCenter() { return shared ?? (shared = new KTGameCenter()); }

	public event UserAuthenticatationDelegate GCUserAuthenticated
	{
		add { authenticated += value; if (answerPending) { answerPending = false; value(NotSignedIn); } }
		remove { authenticated -= value; }
	}
	public event ScoreSubmissionDelegate GCScoreSubmitted;
	public AchievementSubmissionDelegate GCAchievementSubmitted;
	public ResetAchievementsDelegate GCAchievementsReset;

	public void Authenticate()
	{
		if (authenticated == null) answerPending = true;
		else authenticated(NotSignedIn);
	}
	public void SubmitScore(int score, string leaderboardId) { GCScoreSubmitted?.Invoke(leaderboardId, NotSignedIn); }
	public void ShowLeaderboard(string leaderboardId) { Debug.Log("Game Center: " + NotSignedIn); }
}
