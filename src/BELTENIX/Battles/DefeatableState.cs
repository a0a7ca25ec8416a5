#pragma warning disable 1591
namespace BELTENIX.Battles
{
	/// <summary>
	/// Ordered: a later state compares greater.
	/// </summary>
	public enum DefeatableState
	{
		Inactive,
		Active,
		Defeated
	}
}
#pragma warning restore 1591
