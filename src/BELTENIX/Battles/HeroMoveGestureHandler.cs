/*
 * Turns touch events into a move direction. It subscribes to TouchController's began, moved and
 * ended events in Start and unsubscribes in OnDestroy. It follows only the first finger down and
 * clears the direction when that finger lifts.
 */
#pragma warning disable 1591
namespace BELTENIX.Battles
{
	using UnityEngine;

	/// <summary>
	/// The hero's move gesture: the direction one finger has dragged from where it touched down,
	/// once at least MinDistance pixels; zero otherwise.
	/// </summary>
	public class HeroMoveGestureHandler : MonoBehaviour
	{
		public float MinDistance = 30f;

		/// <summary>
		/// -1 means no finger is tracked, so further fingers touching down are ignored until this
		/// one ends.
		/// </summary>
		private int fingerId = -1;
		private Vector2 start;

		public Vector2 Direction { get; private set; }

		private void Start()
		{
			TouchController.Instance.OnTouchBegan += TouchBegan;
			TouchController.Instance.OnTouchMoved += TouchMoved;
			TouchController.Instance.OnTouchEnded += TouchEnded;
		}

		private void OnDestroy()
		{
			TouchController.Instance.OnTouchBegan -= TouchBegan;
			TouchController.Instance.OnTouchMoved -= TouchMoved;
			TouchController.Instance.OnTouchEnded -= TouchEnded;
		}

		private void TouchBegan(TouchInfo touch)
		{
			if (fingerId < 0)
			{
				fingerId = touch.ID;
				start = touch.PositionUnits;
			}
		}

		private void TouchMoved(TouchInfo touch)
		{
			if (touch.ID == fingerId)
			{
				Vector2 drag = (Vector2)touch.PositionUnits - start;
				// With MinDistance 30, a drag of length 20 gives zero, and a drag of 40 to the
				// right gives (1, 0).
				Direction = drag.magnitude >= MinDistance ? drag.normalized : Vector2.zero;
			}
		}

		private void TouchEnded(TouchInfo touch)
		{
			if (touch.ID == fingerId)
			{
				fingerId = -1;
				Direction = Vector2.zero;
			}
		}
	}
}
#pragma warning restore 1591
