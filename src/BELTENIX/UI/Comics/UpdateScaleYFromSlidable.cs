/*
 * Each frame, sets this object's local Y scale from Slidable's distance ratio, keeping X and Z
 * scale unchanged.
 */
using UnityEngine;

namespace BELTENIX.UI.Comics
{
	public class UpdateScaleYFromSlidable : MonoBehaviour
	{
		public ComicSlidable Slidable;
		public float ScaleMin = 0.5f;
		public float ScaleMax = 2f;

		void Update()
		{
			var scale = transform.localScale;
			// With the defaults, a ratio of 1/3 gives 0.5 + (1/3) × 1.5 = 1, the unscaled height.
			scale.y = Mathf.Lerp(ScaleMin, ScaleMax, Slidable.DistanceOffset / Slidable.DistanceMax);
			transform.localScale = scale;
		}
	}
}
