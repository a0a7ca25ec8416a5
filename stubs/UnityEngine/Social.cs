// Stand-in for UnityEngine's Social and Game Center platform (a sign-in service; none is contacted): a local player
// signs in at once, and the platform's screens print what they would show.
using System;

namespace UnityEngine
{
	public static class Social
	{
		public static SocialPlatforms.ILocalUser localUser { get; } = new SocialPlatforms.LocalUser();

		public static void ShowAchievementsUI() { Debug.Log("[Game Center] achievements screen for " + localUser.userName); }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }

		string userName { get; }

		string id { get; }

		void Authenticate(Action<bool> callback);
	}

	internal sealed class LocalUser : ILocalUser
	{
		public bool authenticated { get; private set; }

		public string userName { get { return authenticated ? Environment.UserName : string.Empty; } }

		public string id { get { return authenticated ? "local:" + Environment.UserName : string.Empty; } }

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			callback(true);
		}
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	public static class GameCenterPlatform
	{
		public static void ShowDefaultAchievementCompletionBanner(bool value) { Debug.Log("[Game Center] completion banner " + (value ? "on" : "off")); }
	}
}

namespace UnityEngine.EventSystems
{
	internal static class Placeholder { }
}

namespace UnityEngine.Assertions
{
	internal static class Placeholder { }
}
