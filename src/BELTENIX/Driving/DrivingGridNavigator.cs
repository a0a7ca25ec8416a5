#pragma warning disable 1591
namespace BELTENIX.Driving
{
	using UnityEngine;

	/// <summary>
	/// Moves a vehicle between the cells of the driving grid, one at a time, and drives its
	/// transform to the cell at Speed.
	/// </summary>
	public class DrivingGridNavigator : MonoBehaviour
	{
		public int Lane;
		public int Slot;
		public LayerMask ObstacleMask;
		public float Speed = 6f;

		/// <summary>
		/// Set when the vehicle has been shoved.
		/// </summary>
		public bool WasShoved;

		/// <summary>
		/// True once the transform has reached its cell.
		/// </summary>
		public bool InPlace
		{
			get { return transform.position == DrivingTarget.Instance.GetPosition(Lane, Slot); }
		}

		/// <summary>
		/// Moves one cell unless the cell is outside the grid or holds an ObstacleMask occupant.
		/// </summary>
		public bool TryMove(DirectionType direction)
		{
			int lane = Lane + (direction == DirectionType.Up ? 1 : direction == DirectionType.Down ? -1 : 0);
			int slot = Slot + (direction == DirectionType.Forward ? 1 : direction == DirectionType.Back ? -1 : 0);
			DrivingTarget grid = DrivingTarget.Instance;
			if (!grid.Contains(lane, slot) || grid.IsBlocked(lane, slot, ObstacleMask))
			{
				return false;
			}
			Lane = lane;
			Slot = slot;
			return true;
		}

		private void Update()
		{
			Vector3 cell = DrivingTarget.Instance.GetPosition(Lane, Slot);
			Vector2 position = Vector2.MoveTowards(transform.position, cell, Speed * Time.deltaTime);
			transform.position = new Vector3(position.x, position.y, cell.z);
		}
	}
}
#pragma warning restore 1591
