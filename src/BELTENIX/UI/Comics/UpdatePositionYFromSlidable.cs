/*
 * Each frame, sets this object's local Y position from Slidable's DistanceOffset / DistanceMax
 * ratio, keeping X and Z unchanged.
 */
using UnityEngine;

namespace BELTENIX.UI.Comics
{
	public class UpdatePositionYFromSlidable : MonoBehaviour
	{
		public ComicSlidable Slidable;
		public float PositionYMin = -100f;
		public float PositionYMax = 150f;

		void Update()
		{
			var position = transform.localPosition;
			// Mathf.Lerp clamps the ratio to 0..1; with the defaults, a ratio of 0.4 gives -100 +
			// 0.4 × 250 = 0.
			position.y = Mathf.Lerp(PositionYMin, PositionYMax, Slidable.DistanceOffset / Slidable.DistanceMax);
			transform.localPosition = position;
		}
	}
}
