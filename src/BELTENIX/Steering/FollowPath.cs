#pragma warning disable 1591
namespace BELTENIX.Steering
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	/// <summary>
	/// Follows a path across the walkable area to a destination, point by point, slowing down only
	/// to arrive at the last.
	/// </summary>
	public class FollowPath : SteeringBehaviour
	{
		public float ArriveRadius = 0.1f;

		private readonly List<Vector2> path = new List<Vector2>();
		private int next;
		private Action<bool> onFinished;
		private bool finished = true;

		/// <summary>
		/// Finds the path here, once per call; GetVelocity follows it. onFinished gets true on arriving
		/// within ArriveRadius, false at once when the walkable area has no path there (the
		/// destination is outside it).
		/// </summary>
		public void SetDestination(Vector2 from, Vector2 to, Action<bool> onFinished = null)
		{
			// Without a walkable area the path is the destination alone.
			path.Clear();
			path.Add(to);
			next = 0;
			this.onFinished = onFinished;
			finished = false;
			if (PolyNav2D.current != null && !PolyNav2D.current.FindPath(from, to, path))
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
			Vector2 offset = path[next] - agent.transform.position.XY();
			while (offset.magnitude <= ArriveRadius && next < path.Count - 1)
			{
				next++;
				offset = path[next] - agent.transform.position.XY();
			}
			float distance = offset.magnitude;
			if (distance <= ArriveRadius)
			{
				Finish(true);
				return Vector2.zero;
			}
			if (next < path.Count - 1)
			{
				return offset / distance * agent.MaxSpeed;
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
