#pragma warning disable 1591
namespace BELTENIX
{
	using System;

	/// <summary>
	/// The hero's super tanks; Value counts full tanks.
	/// </summary>
	[Serializable]
	public class SuperMeter
	{
		public int TankCount = 3;
		public float Value;

		public void FillAllTanks()
		{
			Value = TankCount;
		}

		public void DrainAllTanks()
		{
			Value = 0f;
		}
	}
}
#pragma warning restore 1591
