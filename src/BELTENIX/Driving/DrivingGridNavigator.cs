#pragma warning disable 1591
namespace BELTENIX.Driving
{
	using UnityEngine;

	/// <summary>
	/// A vehicle's cell on the driving grid: it changes lane one at a time and drives its transform
	/// to the cell at Speed.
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
		/// Moves one lane up or down unless that lane is outside the grid or holds an ObstacleMask
		/// occupant in this slot.
		/// </summary>
		public bool TryMove(DirectionType direction)
		{
			int lane = Lane + (direction == DirectionType.Up ? 1 : -1);
			DrivingTarget grid = DrivingTarget.Instance;
			if (lane < 0 || lane >= grid.Lanes || grid.IsBlocked(lane, Slot, ObstacleMask))
			{
				return false;
			}
			Lane = lane;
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
