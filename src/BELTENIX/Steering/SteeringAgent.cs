#pragma warning disable 1591
namespace BELTENIX.Steering
{
	using UnityEngine;

	/// <summary>
	/// Moves its transform by the summed velocities of the behaviours in its slots, within
	/// MaxSpeed and MaxAcceleration, kept inside the walkable area, and turns to face the way it
	/// moves.
	/// </summary>
	public class SteeringAgent : MonoBehaviour
	{
		public float MaxSpeed = 3f;
		public float MaxAcceleration = 30f;

		private readonly SteeringBehaviourHandle[] slots = { new SteeringBehaviourHandle(), new SteeringBehaviourHandle() };
		private Vector2 velocity;

		public SteeringBehaviourHandle[] Slots { get { return slots; } }

		/// <summary>
		/// Turns to face the point: the sign of localScale.x is the facing.
		/// </summary>
		public void LookAt(Vector2 point)
		{
			float dx = point.x - transform.position.x;
			if (dx != 0f)
			{
				Vector3 scale = transform.localScale;
				scale.x = Mathf.Abs(scale.x) * Mathf.Sign(dx);
				transform.localScale = scale;
			}
		}

		private void Update()
		{
			Vector2 desired = Vector2.zero;
			foreach (SteeringBehaviourHandle slot in Slots)
			{
				if (slot.Target != null)
				{
					desired += slot.Target.GetVelocity(this);
				}
			}
			if (desired.magnitude > MaxSpeed)
			{
				desired = desired.normalized * MaxSpeed;
			}
			velocity = Vector2.MoveTowards(velocity, desired, MaxAcceleration * Time.deltaTime);
			if (velocity == Vector2.zero)
			{
				return;
			}

			Vector2 position = transform.position.XY() + velocity * Time.deltaTime;
			if (PolyNav2D.current != null && !PolyNav2D.current.PointIsValid(position))
			{
				position = PolyNav2D.current.GetCloserEdgePoint(position);
			}
			transform.position = new Vector3(position.x, position.y, transform.position.z);
			if (Mathf.Abs(velocity.x) > 0.1f)
			{
				LookAt(position + velocity);
			}
		}
	}
}
#pragma warning restore 1591
