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
		/// False while a lane change is under way.
		/// </summary>
		public bool CanMove()
		{
			return GetComponent<DrivingGridNavigator>().InPlace;
		}
	}
}
#pragma warning restore 1591
