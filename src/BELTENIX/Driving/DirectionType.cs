#pragma warning disable 1591
namespace BELTENIX.Driving
{
	/// <summary>
	/// A move on the driving grid: Up and Down change lane, Forward and Back change slot.
	/// </summary>
	public enum DirectionType
	{
		Up,
		Down,
		Forward,
		Back
	}
}
#pragma warning restore 1591
