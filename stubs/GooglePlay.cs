// Stand-in for the Google Play plug-in (GooglePlayConnection, GPConnectionState, GooglePlayManager,
// AndroidSocialGate, SA.Common.Pattern.Singleton). Sign-in and the game services are not rebuilt: each call logs
// what it was asked, and Connect counts as signed in.
using UnityEngine;

namespace SA.Common.Pattern
{
	public abstract class Singleton<T> where T : Singleton<T>, new()
	{
		static T instance;

		public static T Instance => instance ??= new T();
	}
}

public enum GPConnectionState { STATE_DISCONNECTED, STATE_CONNECTING, STATE_CONNECTED }

public class GooglePlayConnection : SA.Common.Pattern.Singleton<GooglePlayConnection>
{
	public static GPConnectionState State;

	public void Connect()
	{
		Debug.Log("GooglePlay: Connect");
		State = GPConnectionState.STATE_CONNECTED;
	}
}

public class GooglePlayManager : SA.Common.Pattern.Singleton<GooglePlayManager>
{
	public void ShowLeaderBoardsUI() => Debug.Log("GooglePlay: ShowLeaderBoardsUI");

	public void ShowAchievementsUI() => Debug.Log("GooglePlay: ShowAchievementsUI");

	public void UnlockAchievement(string achievementId) => Debug.Log("GooglePlay: UnlockAchievement " + achievementId);

	public void IncrementAchievement(string achievementId, int numsteps) => Debug.Log("GooglePlay: IncrementAchievement " + achievementId + " " + numsteps);

	public void SubmitScore(string leaderboardId, long score) => Debug.Log("GooglePlay: SubmitScore " + leaderboardId + " " + score);
}

public static class AndroidSocialGate
{
	public static void StartShareIntent(string caption, string message, string subject) => Debug.Log("GooglePlay: StartShareIntent " + caption + " | " + message + " | " + subject);
}
