using UnityEngine;

namespace BELTENIX.UI.Comics
{
	/// <summary>
	/// A comic element dragged along Axis by touch, from 0 up to DistanceMax units.
	/// </summary>
	public class ComicSlidable : MonoBehaviour
	{
		public Vector2 Axis = Vector2.up;
		public float DistanceMax = 100f;

		private Vector3 origin;
		private int touchID = -1;
		private Vector3 touchStart;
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
			if (touchID < 0)
			{
				touchID = touch.ID;
				touchStart = touch.PositionUnits;
				offsetStart = DistanceOffset;
			}
		}

		private void TouchMoved(TouchInfo touch)
		{
			if (touch.ID == touchID)
			{
				float along = Vector2.Dot(touch.PositionUnits - touchStart, Axis.normalized);
				DistanceOffset = Mathf.Clamp(offsetStart + along, 0f, DistanceMax);
				transform.localPosition = origin + (Vector3)(Axis.normalized * DistanceOffset);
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
