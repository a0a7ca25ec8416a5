/*
 * Zooms a UI element inside a ScrollRect found on itself or a parent. The N and M keys zoom in or
 * out by ZoomRate, and a two-finger pinch that began inside the scroll rect zooms too. Scale stays
 * between ZoomScaleMin and ZoomScaleMax times the element's starting scale. Scrolling is paused
 * while the pinch lasts.
 */
namespace BELTENIX.UI
{
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.EventSystems;
	using UnityEngine.UI;

	public class Zoomable : MonoBehaviour
	{
		/// <summary>
		/// Multiplier applied to the scale captured in Awake.
		/// </summary>
		public float CurrentZoom = 1;
		public float ZoomScaleMax = 2;
		public float ZoomScaleMin = .5f;
		public float ZoomRate = 1.25f;

		private Vector3 baseScale;
		private RectTransform rectTransform;
		/// <summary>
		/// Finger ids of touches that began inside the scroll rect; only these count toward a
		/// pinch.
		/// </summary>
		HashSet<int> activeTouches = new HashSet<int>();
		private ScrollRect scrollRect;
		private RectTransform scrollRectTransform;
		private bool scrollHorizontal;
		private bool scrollVertical;
		List<Touch> touches = new List<Touch>(2);

		void Awake()
		{
			rectTransform = GetComponent<RectTransform>();
			scrollRect = GetComponentInParent<ScrollRect>();
			scrollRectTransform = scrollRect.GetComponent<RectTransform>();
			// The scroll rect's original axis settings are kept, since Update overwrites them
			// during a pinch.
			scrollHorizontal = scrollRect.horizontal;
			scrollVertical = scrollRect.vertical;
			// Captured before SetZoom so every zoom is relative to the authored scale.
			baseScale = rectTransform.localScale;
			SetZoom(CurrentZoom);
		}

		void Update()
		{
			if(Input.GetKeyDown(KeyCode.N))
			{
				SetZoom(CurrentZoom * ZoomRate);
			}
			else if (Input.GetKeyDown(KeyCode.M))
			{
				SetZoom(CurrentZoom / ZoomRate);
			}

			touches.Clear();
			for (int i = 0; i < Input.touchCount; ++i)
			{
				Touch touch = Input.GetTouch(i);
				if (touch.phase == TouchPhase.Began)
				{
					// Tested in the scroll rect's local space, with z dropped, against its rect.
					if (scrollRectTransform.rect.Contains(scrollRectTransform.InverseTransformPoint(touch.position).XY()))
					{
						activeTouches.Add(touch.fingerId);
					}
				}
				else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				{
					activeTouches.Remove(touch.fingerId);
				}
				if (activeTouches.Contains(touch.fingerId))
				{
					touches.Add(touch);
				}
			}

			// Scrolling is off while two tracked fingers are down, so a pinch does not also drag
			// the content; otherwise the axes the scroll rect was set up with scroll.
			scrollRect.horizontal = scrollHorizontal && touches.Count < 2;
			scrollRect.vertical = scrollVertical && touches.Count < 2;
			if (touches.Count >= 2)
			{
				Touch touch0 = touches[0];
				Touch touch1 = touches[1];

				if(touch0.deltaTime > 0 && touch1.deltaTime > 0)
				{
					// deltaPosition covers the touch's own deltaTime, so it is scaled to one
					// frame. A move of (10,0) over 0.02 s in a 0.01 s frame puts the previous
					// point 5 px back.
					Vector2 touch0PrevPos = touch0.position - touch0.deltaPosition * (Time.deltaTime / touch0.deltaTime);
					Vector2 touch1PrevPos = touch1.position - touch1.deltaPosition * (Time.deltaTime / touch1.deltaTime);
					float prevTouchDistance = (touch0PrevPos - touch1PrevPos).magnitude;
					float touchDistance = (touch0.position - touch1.position).magnitude;

					// Zoom follows the change in finger distance: going from 100 to 150 px
					// multiplies zoom by 1.5 before clamping.
					SetZoom(CurrentZoom * touchDistance / prevTouchDistance);
				}
			}
		}

		/// <summary>
		/// Position is scaled by the same ratio as the scale. Going from zoom 1 to 2 moves (-100,0)
		/// to (-200,0). The scroll positions are then clamped to 0 to 1.
		/// </summary>
		private void SetZoom(float value)
		{
			float oldZoom = CurrentZoom;
			CurrentZoom = Mathf.Clamp(value, ZoomScaleMin, ZoomScaleMax);
			rectTransform.localScale = baseScale * CurrentZoom;
			rectTransform.localPosition = CurrentZoom / oldZoom * rectTransform.localPosition;
			scrollRect.horizontalNormalizedPosition = Mathf.Clamp01(scrollRect.horizontalNormalizedPosition);
			scrollRect.verticalNormalizedPosition = Mathf.Clamp01(scrollRect.verticalNormalizedPosition);
		}
	}
}
