/*
 * Passes Unity's 2D collision and trigger messages on to C# events, so other components can handle
 * them by subscribing. Each message calls its event only when it has at least one subscriber. With
 * no subscribers, nothing happens.
 */
using System;
using UnityEngine;

public class Collider2DEventForwarder : MonoBehaviour
{
	public event Action<Collision2D> CollisionEntered;
	public event Action<Collision2D> CollisionStay;
	public event Action<Collision2D> CollisionExited;
	public event Action<Collider2D> TriggerEntered;
	public event Action<Collider2D> TriggerStay;
	public event Action<Collider2D> TriggerExited;

	/// <summary>
	/// Stay messages arrive every physics step while contact lasts, so Stay handlers run far more
	/// often than Enter or Exit handlers.
	/// </summary>
	private void OnCollisionEnter2D(Collision2D other)
	{
		if(CollisionEntered != null)
        {
			CollisionEntered(other);
        }
	}

	private void OnCollisionStay2D(Collision2D other)
	{
		if (CollisionStay != null)
		{
			CollisionStay(other);
		}
	}

	private void OnCollisionExit2D(Collision2D other)
	{
		if (CollisionExited != null)
		{
			CollisionExited(other);
		}
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (TriggerEntered != null)
		{
			TriggerEntered(other);
		}
	}

	private void OnTriggerStay2D(Collider2D other)
	{
		if (TriggerStay != null)
		{
			TriggerStay(other);
		}
	}

	private void OnTriggerExit2D(Collider2D other)
	{
		if (TriggerExited != null)
		{
			TriggerExited(other);
		}
	}
}
