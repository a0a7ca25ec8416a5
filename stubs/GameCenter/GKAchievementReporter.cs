// Stand-in for the Game Center achievement reporter plugin (no Game Center here): each report is printed and kept.
using System.Collections.Generic;

namespace UnityEngine.SocialPlatforms
{
	public static class GKAchievementReporter
	{
		/// <summary>Every report made since the engine's last reset, in order.</summary>
		public static readonly List<(string id, float progress, bool banner)> Reports = new List<(string id, float progress, bool banner)>();

		static GKAchievementReporter() { Engine.Resetting += Reports.Clear; }

		public static void ReportAchievement(string achievementID, float progress, bool showsCompletionBanner)
		{
			Debug.Log("[Game Center] achievement " + achievementID + " reported at " + progress + "%" + (showsCompletionBanner ? ", with banner" : ""));
			Reports.Add((achievementID, progress, showsCompletionBanner));
		}
	}
}
