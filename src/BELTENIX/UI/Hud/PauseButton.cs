using UnityEngine;

namespace BELTENIX.UI.Hud
{
	public class PauseButton : MonoBehaviour
	{
		public GameObject Notification;

		/// <summary>
		/// Badges the button: the goal has changed.
		/// </summary>
		public void SetNotification()
		{
			Notification.SetActive(true);
		}
	}
}
