#pragma warning disable 1591
namespace BELTENIX.Steering
{
	using UnityEngine;

	/// <summary>
	/// Circles a centre at CircleRadius, closing in on the ring from up to half its thickness away.
	/// </summary>
	public class CircleSteering : SteeringBehaviour
	{
		public bool InvertDirection;
		public float CircleRadius = 2f;
		public float CircleThickness = 0.5f;
		public Vector2 CircleCenter;

		public override Vector2 GetVelocity(SteeringAgent agent)
		{
			Vector2 offset = agent.transform.position.XY() - CircleCenter;
			float distance = offset.magnitude;
			Vector2 outward = distance > 0f ? offset / distance : Vector2.right;
			Vector2 around = InvertDirection ? new Vector2(outward.y, -outward.x) : new Vector2(-outward.y, outward.x);
			float correction = Mathf.Clamp((CircleRadius - distance) / Mathf.Max(CircleThickness * 0.5f, 0.01f), -1f, 1f);
			return (around + outward * correction).normalized * agent.MaxSpeed;
		}
	}
}
#pragma warning restore 1591
