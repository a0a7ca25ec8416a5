#pragma warning disable 1591
namespace BELTENIX
{
	/// <summary>
	/// The sound a hit makes; posted as the audio event "Impact_" and its name.
	/// </summary>
	public enum ImpactSound
	{
		None,
		Punch
	}
}
#pragma warning restore 1591
