#pragma warning disable 1591
namespace BELTENIX.Driving
{
	/// <summary>
	/// A lane change on the driving grid.
	/// </summary>
	public enum DirectionType
	{
		Up,
		Down
	}
}
#pragma warning restore 1591
