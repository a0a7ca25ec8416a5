using NodeCanvas.DialogueTrees;
using UnityEngine;
using UnityEngine.UI;

namespace BELTENIX.UI.Hud
{
	/// <summary>
	/// Shows dialogue lines one at a time; a touch advances to the next. A line without Continue
	/// is a single remark, hidden by the touch.
	/// </summary>
	public class DialogueBox : MonoBehaviour
	{
		public Image Portrait;
		public Text NameLabel;
		public Text TextLabel;

		private DialogueInfo line;

		public void DialogueTreeStarted(DialogueTree tree)
		{
			gameObject.SetActive(true);
		}

		public void DialogueTreeEnded()
		{
			TouchController.Instance.OnTouchBegan -= OnTouchBegan;
			gameObject.SetActive(false);
		}

		public void ProcessDialogueInfo(DialogueInfo info)
		{
			line = info;
			gameObject.SetActive(true);
			Portrait.sprite = info.Portrait;
			NameLabel.text = Language.GetString(info.NameKey.ToString());
			TextLabel.text = Language.GetString(info.TextKey);
			TouchController.Instance.OnTouchBegan -= OnTouchBegan;
			TouchController.Instance.OnTouchBegan += OnTouchBegan;
		}

		private void OnTouchBegan(TouchInfo touch)
		{
			TouchController.Instance.OnTouchBegan -= OnTouchBegan;
			if (line.Continue != null)
			{
				line.Continue();
			}
			else
			{
				gameObject.SetActive(false);
			}
		}
	}
}
