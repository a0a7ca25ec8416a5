#pragma warning disable 1591
namespace BELTENIX.Driving
{
	using UnityEngine;

	/// <summary>
	/// An enemy car.
	/// </summary>
	[RequireComponent(typeof(DrivingGridNavigator))]
	public class DrivingEnemy : MonoBehaviour
	{
		/// <summary>
		/// False until the car has reached its cell, so while a lane change is under way.
		/// </summary>
		public bool CanMove()
		{
			DrivingGridNavigator navigator = GetComponent<DrivingGridNavigator>();
			return transform.position == DrivingTarget.Instance.GetPosition(navigator.Lane, navigator.Slot);
		}
	}
}
#pragma warning restore 1591
