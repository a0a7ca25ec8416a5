#pragma warning disable 1591
namespace BELTENIX
{
	using UnityEngine;

	public static class BoundsExtensions
	{
		/// <summary>
		/// Overlap on x and y only; z is ignored.
		/// </summary>
		public static bool IntersectsXY(this Bounds a, Bounds b)
		{
			return a.min.x <= b.max.x && a.max.x >= b.min.x && a.min.y <= b.max.y && a.max.y >= b.min.y;
		}
	}
}
#pragma warning restore 1591
