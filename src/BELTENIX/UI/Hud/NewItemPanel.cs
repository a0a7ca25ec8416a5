/*
 * Shows a found item's icon and localized name, then hides the panel Duration seconds later;
 * calling Show again while it is visible restarts the full countdown.
 */
using BELTENIX.Items;
using UnityEngine;
using UnityEngine.UI;

namespace BELTENIX.UI.Hud
{
	/// <summary>
	/// Announces a newly found item for Duration seconds.
	/// </summary>
	public class NewItemPanel : MonoBehaviour
	{
		public Image Icon;
		public Text Label;
		public float Duration = 3f;

		private float timer;

		public void Show(NewItemInfo info)
		{
			Icon.sprite = info.Icon;
			Label.text = Language.GetString(info.NameKey);
			timer = Duration;
			gameObject.SetActive(true);
		}

		private void Update()
		{
			// This runs only while the panel is active.
			timer -= Time.deltaTime;
			if (timer <= 0f)
			{
				gameObject.SetActive(false);
			}
		}
	}
}
