/*
 * Turns Unity's per-frame touch polling into events: Update wraps each touch's finger id and
 * screen position in a new TouchInfo and raises the event that matches its phase.
 */
#pragma warning disable 1591
namespace BELTENIX
{
	using System;
	using UnityEngine;

	/// <summary>
	/// Polls the touches every frame and raises an event for each that began, moved or ended.
	/// </summary>
	public class TouchController : MonoBehaviour
	{
		public static TouchController Instance { get; private set; }

		public event Action<TouchInfo> OnTouchBegan;
		public event Action<TouchInfo> OnTouchMoved;
		public event Action<TouchInfo> OnTouchEnded;

		private void Awake()
		{
			Instance = this;
		}

		private void Update()
		{
			for (int i = 0; i < Input.touchCount; i++)
			{
				Touch touch = Input.GetTouch(i);
				TouchInfo info = new TouchInfo { ID = touch.fingerId, PositionUnits = touch.position };
				Action<TouchInfo> handler = null;
				// Stationary touches match no case and raise nothing.
				switch (touch.phase)
				{
					case TouchPhase.Began:
						handler = OnTouchBegan;
						break;
					case TouchPhase.Moved:
						handler = OnTouchMoved;
						break;
					// A cancelled touch counts as ended, so a listener holding that finger id
					// still releases it.
					case TouchPhase.Ended:
					case TouchPhase.Canceled:
						handler = OnTouchEnded;
						break;
				}
				if (handler != null)
				{
					handler(info);
				}
			}
		}
	}
}
#pragma warning restore 1591
