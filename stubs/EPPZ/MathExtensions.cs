// Stand-in for the EPPZ geometry library (not here): the two math helpers the code calls. EPPZ.Camera is only
// imported by the code.
using UnityEngine;

namespace EPPZ.Geometry
{
	public static class MathExtensions
	{
		/// <summary>True with the probability p (0 to 1).</summary>
		public static bool RandomChance(float p) { return Random.value < p; }

		/// <summary>The unit vector at the angle, counter-clockwise from +x.</summary>
		public static Vector2 ToDirectionFromDegrees(float degrees)
		{
			float radians = degrees * Mathf.Deg2Rad;
			return new Vector2(Mathf.Cos(radians), Mathf.Sin(radians));
		}
	}
}

namespace EPPZ.Camera
{
	/// <summary>Only makes the namespace visible to other assemblies, which do not see a namespace without types.</summary>
	internal static class Placeholder
	{
	}
}
