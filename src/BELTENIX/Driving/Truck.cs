#pragma warning disable 1591
namespace BELTENIX.Driving
{
	using UnityEngine;

	/// <summary>
	/// A truck; its navigator drives it to TargetSlot.
	/// </summary>
	[RequireComponent(typeof(DrivingGridNavigator))]
	public class Truck : MonoBehaviour
	{
		public int TargetSlot
		{
			get { return GetComponent<DrivingGridNavigator>().Slot; }
			set { GetComponent<DrivingGridNavigator>().Slot = value; }
		}
	}
}
#pragma warning restore 1591
