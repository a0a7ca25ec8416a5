#pragma warning disable 1591
namespace BELTENIX
{
	using UnityEngine;

	/// <summary>
	/// An achievement with its Game Center id; reported once.
	/// </summary>
	public class Achievement : ScriptableObject
	{
		public string GameCenterId;

		[SerializeField]
		private bool reported;

		public bool Reported { get { return reported; } }

		/// <summary>
		/// Null when the achievement has no id on this platform.
		/// </summary>
		public string GetPlatformId()
		{
			return string.IsNullOrEmpty(GameCenterId) ? null : GameCenterId;
		}

		public void OnAchievementReported()
		{
			reported = true;
		}
	}
}
#pragma warning restore 1591
