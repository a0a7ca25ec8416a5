using System;
using UnityEngine;
using UnityEngine.UI;

namespace BELTENIX.UI.Hud
{
	/// <summary>
	/// The title banner: its Label shows the title for the type, for Duration seconds, then it is
	/// hidden; Done fires once per Play, on a later frame.
	/// </summary>
	public class TitleBar : MonoBehaviour
	{
		public Text Label;
		public float Duration = 2f;

		private float timer;

		public event Action Done;

		public void Play(TitleBarType type)
		{
			Label.text = Language.GetString(type.ToString());
			timer = Duration;
			gameObject.SetActive(true);
		}

		private void Update()
		{
			timer -= Time.deltaTime;
			if (timer <= 0f)
			{
				gameObject.SetActive(false);
				Action done = Done;
				Done = null;
				if (done != null)
				{
					done();
				}
			}
		}
	}
}
