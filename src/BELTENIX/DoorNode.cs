#pragma warning disable 1591
namespace BELTENIX
{
	using UnityEngine;

	/// <summary>
	/// A door into a room; the hero comes out at Position.
	/// </summary>
	public class DoorNode : ScriptableObject
	{
		public RoomNode Room;
		public Vector3 Position;
	}
}
#pragma warning restore 1591
