/*
 * Moves the platform in x and y at Speed units per second. In Following it retargets the hero's
 * position plus Offset every frame and never ends by itself. ArriveAt flies it to a fixed point,
 * where it becomes Arrived. Idle and Arrived stand still, so Arrive stops it where it is.
 */
using BELTENIX;
using UnityEngine;

/// <summary>
/// The hover dolly: it follows the hero at Offset, or flies to a delivery point and stays there.
/// </summary>
public class FollowHeroPlatform : MonoBehaviour
{
	public enum State
	{
		Idle,
		Following,
		Arriving,
		Arrived
	}

	public float Speed = 4f;
	public Vector3 Offset = new Vector3(-1f, 0.5f, 0f);
	public SpriteRenderer PackageSprite;

	private Vector3 destination;

	public State CurrentState { get; private set; }

	public void StartFollowing()
	{
		CurrentState = State.Following;
	}

	public void Arrive()
	{
		CurrentState = State.Arrived;
	}

	public void ArriveAt(Vector3 position)
	{
		destination = position;
		CurrentState = State.Arriving;
	}

	private void Update()
	{
		if (CurrentState == State.Following)
		{
			destination = Gameplay.Instance.Hero.transform.position + Offset;
		}
		else if (CurrentState != State.Arriving)
		{
			return;
		}

		// Assigning the Vector2 result sets z to 0. MoveTowards lands exactly on the target once
		// it is within one step, so the check below can match.
		transform.position = Vector2.MoveTowards(transform.position, destination, Speed * Time.deltaTime);
		if (CurrentState == State.Arriving && (Vector2)transform.position == (Vector2)destination)
		{
			CurrentState = State.Arrived;
		}
	}
}
