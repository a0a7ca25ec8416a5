/*
 * Driving makes the camera follow the HeroCar instead of the hero.
 */
#pragma warning disable 1591
namespace BELTENIX
{
	public enum GameMode
	{
		HorizontalShooter,
		Driving
	}
}
#pragma warning restore 1591
