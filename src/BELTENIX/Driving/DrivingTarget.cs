#pragma warning disable 1591
namespace BELTENIX.Driving
{
	using System.Linq;
	using UnityEngine;

	/// <summary>
	/// The driving grid: Lanes from 0 (bottom) up, slots from 0 (back) forward, cells CellSize
	/// apart from this transform. Its occupants are the DrivingGridNavigators.
	/// </summary>
	public class DrivingTarget : MonoBehaviour
	{
		public int Lanes = 3;
		public Vector2 CellSize = new Vector2(2f, 1.5f);

		public static DrivingTarget Instance { get; private set; }

		/// <summary>
		/// The navigator in the cell, or null.
		/// </summary>
		public DrivingGridNavigator GetOccupant(int lane, int slot)
		{
			return FindObjectsOfType<DrivingGridNavigator>().FirstOrDefault(n => n.Lane == lane && n.Slot == slot);
		}

		/// <summary>
		/// True when an occupant of the cell is on one of the mask's layers.
		/// </summary>
		public bool IsBlocked(int lane, int slot, int layerMask)
		{
			return FindObjectsOfType<DrivingGridNavigator>().Any(n => n.Lane == lane && n.Slot == slot && (layerMask & (1 << n.gameObject.layer)) != 0);
		}

		public Vector3 GetPosition(int lane, int slot)
		{
			return transform.position + new Vector3(slot * CellSize.x, lane * CellSize.y);
		}

		private void Awake()
		{
			Instance = this;
		}
	}
}
#pragma warning restore 1591
