/*
 * These are the banner kinds; TitleBar.Play uses each name as its title's localization key.
 */
namespace BELTENIX.UI.Hud
{
	public enum TitleBarType
	{
		QuestStarted,
		QuestCompleted,
		QuestFailed
	}
}
