/*
 * Wraps Unity's Social API for Game Center. It signs in the local user and opens the achievements
 * UI, signing in first if needed. It reports a finished achievement at most once.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms.GameCenter;

namespace BELTENIX.GameCenter
{
	public class GameCenterUtil
	{
		public static void Authenticate()
		{
			GameCenterPlatform.ShowDefaultAchievementCompletionBanner(true);

			// The result only reaches the log, so callers cannot tell from this call whether
			// sign-in worked.
			Social.localUser.Authenticate((bool success) =>
			{
				if (success)
				{
					Debug.Log("Social.localUser authentication successful.");
					Debug.Log($"Username: {Social.localUser.userName}\nUser ID: {Social.localUser.id}");
				}
				else
				{
					Debug.Log("Social.localUser authentication failed.");
				}
			});
		}

		public static void TryShowAchievementsUI()
		{
			if (Social.localUser.authenticated)
			{
				Social.ShowAchievementsUI();
			}
			else
			{
				Debug.LogWarning("Cannot show achievements UI, Social.localUser has not been authenticated. Trying to authenticate...");
				Authenticate();
			}
		}

		public static void CompleteAchievement(Achievement achievement)
		{
			// An achievement already marked Reported, or one with no platform id, is skipped.
			// OnAchievementReported runs only after a report is sent.
			if (!achievement.Reported)
			{
				string platformId = achievement.GetPlatformId();
				if (platformId != null)
				{
					UnityEngine.SocialPlatforms.GKAchievementReporter.ReportAchievement(platformId, 100, true);
					achievement.OnAchievementReported();
				}
			}
		}
	}
}
