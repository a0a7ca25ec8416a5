/*
 * Leaves an object visible for SafeDuration seconds, then blinks its sprites. It blinks slowly for
 * BlinkDuration, then fast for another BlinkDuration, and then destroys the object. The timer
 * advances only in Update, so disabling the component on world pause freezes the countdown.
 */
using BELTENIX;
using UnityEngine;

public class BlinkOut : MonoBehaviour, IPausable
{
	private const float BLINK_PERIOD_SLOW = 0.25f;
	private const float BLINK_PERIOD_FAST = 0.15f;

	public float SafeDuration = 4f;
	public float BlinkDuration = 1.5f;
	private float timer;

	public PauseFlags PauseFlags
	{
		get
		{
			return PauseFlags.World;
		}
	}

	private void Awake()
	{
		PauseStack.Instance.AddPausable(this);
		timer = 0f;
	}

	private void Update()
	{
		timer += Time.deltaTime;

		// With defaults, the object is destroyed after 4 + 1.5 + 1.5 = 7 seconds.
		if (timer >= SafeDuration + BlinkDuration + BlinkDuration)
		{
			Destroy(gameObject);
		}
		else if (timer >= SafeDuration + BlinkDuration)
		{
			// fast blink
			foreach (var sprite in GetComponentsInChildren<SpriteRenderer>())
			{
				// Sprites show only in the second half of each 0.15 s period, for example from
				// 0.075 to 0.15.
				sprite.enabled = timer % BLINK_PERIOD_FAST > BLINK_PERIOD_FAST / 2f;
			}
		}
		else if (timer >= SafeDuration)
		{
			// slow blink
			foreach (var sprite in GetComponentsInChildren<SpriteRenderer>())
			{
				sprite.enabled = timer % BLINK_PERIOD_SLOW > BLINK_PERIOD_SLOW / 2f;
			}
		}
	}

	private void OnDestroy()
	{
		PauseStack.Instance.RemovePausable(this);
	}

	public void OnPause()
	{
		enabled = false;
	}

	public void OnResume()
	{
		enabled = true;
	}
}
