/*
 * Random helper: a uniform angle in [0, 2π] becomes a unit-length direction.
 */
#pragma warning disable 1591
namespace BELTENIX
{
	using UnityEngine;

	public static class MathUtil
	{
		public static Vector2 RandomOnUnitCircle()
		{
			float angle = Random.Range(0f, 2f * Mathf.PI);
			return new Vector2(Mathf.Cos(angle), Mathf.Sin(angle));
		}
	}
}
#pragma warning restore 1591
