namespace BELTENIX.UI.Hud
{
	/// <summary>
	/// A speaker; its name is the localization key of the speaker's name.
	/// </summary>
	public enum EntityNameKey
	{
		Hero,
		Npc
	}
}
