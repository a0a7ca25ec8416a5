using System;
using UnityEngine;

namespace BELTENIX.UI.Hud
{
	/// <summary>
	/// The title banner: shown for Duration seconds, then hidden; Done fires once per Play, on a
	/// later frame.
	/// </summary>
	public class TitleBar : MonoBehaviour
	{
		public float Duration = 2f;

		private float timer;

		public event Action Done;

		public void Play(TitleBarType type)
		{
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
