#pragma warning disable 1591
namespace BELTENIX
{
	using UnityEngine;

	/// <summary>
	/// One finger's touch; PositionUnits is in screen-overlay pixels.
	/// </summary>
	public class TouchInfo
	{
		public int ID;

		public Vector3 PositionUnits;
	}
}
#pragma warning restore 1591
