#pragma warning disable 1591
namespace BELTENIX
{
	using UnityEngine;

	/// <summary>
	/// A room of the world, loaded as its own scene.
	/// </summary>
	public class RoomNode : ScriptableObject
	{
		public string SceneName;
	}
}
#pragma warning restore 1591
