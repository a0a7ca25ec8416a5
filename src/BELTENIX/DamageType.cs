#pragma warning disable 1591
namespace BELTENIX
{
	/// <summary>
	/// How a hit affects its target: a flinch (None), no reaction (NoFlinch) or a knockdown.
	/// </summary>
	public enum DamageType
	{
		None,
		NoFlinch,
		Knockdown
	}
}
#pragma warning restore 1591
