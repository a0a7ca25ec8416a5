#pragma warning disable 1591
namespace BELTENIX.Driving
{
	using UnityEngine;

	/// <summary>
	/// A truck that drives, one slot at a time, to TargetSlot.
	/// </summary>
	[RequireComponent(typeof(DrivingGridNavigator))]
	public class Truck : MonoBehaviour
	{
		public int TargetSlot;

		private void Update()
		{
			DrivingGridNavigator navigator = GetComponent<DrivingGridNavigator>();
			if (navigator.InPlace && navigator.Slot != TargetSlot)
			{
				navigator.TryMove(navigator.Slot < TargetSlot ? DirectionType.Forward : DirectionType.Back);
			}
		}
	}
}
#pragma warning restore 1591
