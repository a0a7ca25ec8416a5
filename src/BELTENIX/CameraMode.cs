#pragma warning disable 1591
namespace BELTENIX
{
	/// <summary>
	/// Gameplay follows the target horizontally; Cinematic centres on it.
	/// </summary>
	public enum CameraMode
	{
		Gameplay,
		Cinematic
	}
}
#pragma warning restore 1591
