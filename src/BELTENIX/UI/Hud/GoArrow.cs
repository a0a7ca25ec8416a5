using UnityEngine;

namespace BELTENIX.UI.Hud
{
	/// <summary>
	/// The "go" arrow, pointed in its direction for Duration seconds.
	/// </summary>
	public class GoArrow : MonoBehaviour
	{
		public enum Direction
		{
			None,
			Right,
			Up,
			Left,
			Down
		}

		public float Duration = 3f;

		private float timer;

		public void Show(Direction direction)
		{
			timer = Duration;
			transform.localRotation = Quaternion.Euler(0f, 0f, ((int)direction - 1) * 90f);
			gameObject.SetActive(direction != Direction.None);
		}

		private void Update()
		{
			timer -= Time.deltaTime;
			if (timer <= 0f)
			{
				gameObject.SetActive(false);
			}
		}
	}
}
