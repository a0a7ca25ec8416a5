#pragma warning disable 1591
namespace BELTENIX.Steering
{
	using System;
	using UnityEngine;

	/// <summary>
	/// Heads for a destination inside the walkable area, slowing down to arrive.
	/// </summary>
	public class FollowPath : SteeringBehaviour
	{
		public float ArriveRadius = 0.1f;

		private Vector2 destination;
		private Action<bool> onFinished;
		private bool finished = true;

		/// <summary>
		/// onFinished gets true on arriving within ArriveRadius, false at once when the destination
		/// is outside the walkable area.
		/// </summary>
		public void SetDestination(Vector2 from, Vector2 to, Action<bool> onFinished = null)
		{
			destination = to;
			this.onFinished = onFinished;
			finished = false;
			if (PolyNav2D.current != null && !PolyNav2D.current.PointIsValid(to))
			{
				Finish(false);
			}
			else if ((to - from).magnitude <= ArriveRadius)
			{
				Finish(true);
			}
		}

		public override Vector2 GetVelocity(SteeringAgent agent)
		{
			if (finished)
			{
				return Vector2.zero;
			}
			Vector2 offset = destination - agent.transform.position.XY();
			float distance = offset.magnitude;
			if (distance <= ArriveRadius)
			{
				Finish(true);
				return Vector2.zero;
			}
			return offset / distance * Mathf.Min(agent.MaxSpeed, Mathf.Sqrt(2f * agent.MaxAcceleration * distance));
		}

		private void Finish(bool arrived)
		{
			finished = true;
			Action<bool> callback = onFinished;
			onFinished = null;
			if (callback != null)
			{
				callback(arrived);
			}
		}
	}
}
#pragma warning restore 1591
