#pragma warning disable 1591
namespace BELTENIX.Steering
{
	using UnityEngine;

	/// <summary>
	/// A way of moving: each frame the agent asks it for the velocity it wants.
	/// </summary>
	public abstract class SteeringBehaviour
	{
		public abstract Vector2 GetVelocity(SteeringAgent agent);
	}
}
#pragma warning restore 1591
