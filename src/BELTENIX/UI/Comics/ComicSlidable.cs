/*
 * Drags the element with one finger at a time, using TouchController's events. A touch that starts
 * inside the rect claims the element, each move shifts it vertically from its Awake position, and
 * the end of the touch releases it. DistanceOffset is kept between drags, so a new drag resumes
 * where the last one stopped.
 */
using UnityEngine;

namespace BELTENIX.UI.Comics
{
	/// <summary>
	/// A comic element dragged upward by a touch that begins on its rect, from 0 up to
	/// DistanceMax units.
	/// </summary>
	public class ComicSlidable : MonoBehaviour
	{
		public float DistanceMax = 100f;

		private Vector3 origin;
		/// <summary>
		/// -1 means no finger is held, and only then can a new touch claim the element.
		/// </summary>
		private int touchID = -1;
		private float touchStartY;
		private float offsetStart;

		public float DistanceOffset { get; private set; }

		private void Awake()
		{
			origin = transform.localPosition;
		}

		private void OnEnable()
		{
			TouchController.Instance.OnTouchBegan += TouchBegan;
			TouchController.Instance.OnTouchMoved += TouchMoved;
			TouchController.Instance.OnTouchEnded += TouchEnded;
		}

		private void OnDisable()
		{
			TouchController.Instance.OnTouchBegan -= TouchBegan;
			TouchController.Instance.OnTouchMoved -= TouchMoved;
			TouchController.Instance.OnTouchEnded -= TouchEnded;
		}

		private void TouchBegan(TouchInfo touch)
		{
			RectTransform rectTransform = (RectTransform)transform;
			if (touchID < 0 && rectTransform.rect.Contains(transform.InverseTransformPoint(touch.PositionUnits)))
			{
				touchID = touch.ID;
				touchStartY = touch.PositionUnits.y;
				offsetStart = DistanceOffset;
			}
		}

		private void TouchMoved(TouchInfo touch)
		{
			if (touch.ID == touchID)
			{
				// Example: offsetStart 40 and a finger moved up 80 give 120, clamped to 100 with
				// DistanceMax 100; a drag downward past the start stops at 0.
				DistanceOffset = Mathf.Clamp(offsetStart + touch.PositionUnits.y - touchStartY, 0f, DistanceMax);
				transform.localPosition = origin + new Vector3(0f, DistanceOffset, 0f);
			}
		}

		private void TouchEnded(TouchInfo touch)
		{
			if (touch.ID == touchID)
			{
				touchID = -1;
			}
		}
	}
}
