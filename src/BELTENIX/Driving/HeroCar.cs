/*
 * Holds the driving car's rocket and boost state. It exposes the car through a static Instance set
 * in Awake, which CameraController reads to follow the car.
 */
#pragma warning disable 1591
namespace BELTENIX.Driving
{
	using UnityEngine;

	/// <summary>
	/// The player's car in driving mode.
	/// </summary>
	[RequireComponent(typeof(Health), typeof(DrivingGridNavigator))]
	public class HeroCar : MonoBehaviour
	{
		public int RocketAmmo = 3;
		public int MaxRocketAmmo = 3;
		public bool IsBoosting;

		public static HeroCar Instance { get; private set; }

		public Health Health { get { return GetComponent<Health>(); } }

		public DrivingGridNavigator DrivingGridNavigator { get { return GetComponent<DrivingGridNavigator>(); } }

		private void Awake()
		{
			Instance = this;
		}
	}
}
#pragma warning restore 1591
