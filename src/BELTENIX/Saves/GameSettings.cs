namespace BELTENIX.Saves
{
/// <summary>
/// The sound channels the player has switched on.
/// </summary>
public class GameSettings
{
	public bool PlayMusic = true;
	public bool PlaySound = true;
	public bool PlayVoices = true;
}
}
