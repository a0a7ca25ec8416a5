using UnityEngine;

namespace BELTENIX.UI.Hud
{
	/// <summary>
	/// Gameplay's HUD and its parts.
	/// </summary>
	public class HudController : MonoBehaviour
	{
		public NewItemPanel NewItemPanel;
		public PauseButton PauseButton;
		public DialogueBox Dialogue;
		public TitleBar TitleBar;
		public GoArrow GoArrow;
		public GameObject SkipButton;

		/// <summary>
		/// Hides the comic skip button for the rest of the comic; the next comic shows it again.
		/// </summary>
		public void HideSkipButton()
		{
			SkipButton.SetActive(false);
		}

		public TitleBar PlayTitleBar(TitleBarType type)
		{
			TitleBar.Play(type);
			return TitleBar;
		}

		public void PlayGoArrow(GoArrow.Direction direction)
		{
			GoArrow.Show(direction);
		}
	}
}
