/*
 * Launches a spawned pickup in a random or given direction and fakes a few hops by animating a
 * child shadow's height. The hops shrink until the object lands. Spread picks a distance, which
 * gives a travel time at SpreadSpeed. Update then turns the elapsed share of that time into a hop
 * index and the position within that hop. On landing it stops the body, shows EnableAfterBounce
 * and disables itself. While the world is paused, the object keeps its velocity aside and stops
 * updating. It registers with PauseStack from Awake to OnDestroy, and Awake adds a DepthInfo
 * anchored OffsetY above the pivot.
 */
using BELTENIX;
using BELTENIX.Items.Pickups;
using UnityEngine;
using BELTENIX.Depth;

namespace BELTENIX.Items.Pickups
{
[RequireComponent(typeof(Rigidbody2D))]
public class Bouncer : MonoBehaviour, IPausable
{
	public string SoundKey = string.Empty;

	public float MinSpreadDistance = 0.5f;
	public float MaxSpreadDistance = 1.0f;
	public float SpreadSpeed = 0.75f;

	public float JumpHeight = 1.5f;
	public float JumpDecay = 0.5f;
	public int JumpCount = 2;
	public float OffsetY = 0f;

	public GameObject EnableAfterBounce;

	public Vector2 SpreadDirection;

	private float totalSpreadTime;
	private float spreadTimer;
	private Rigidbody2D rigidbody2D;
	private Vector2 pausedRigidBodyVelocity;
	private bool pausedEnabled;

	private float oldJumpNum;

	public PauseFlags PauseFlags
	{
		get { return PauseFlags.World; }
	}

	protected virtual void Awake()
	{
		rigidbody2D = GetComponent<Rigidbody2D>();
		PauseStack.Instance.AddPausable(this);

		var depthInfo = gameObject.AddComponent<DepthInfo>();
		depthInfo.RelativeAnchor = new Vector2(0f, OffsetY);
		depthInfo.ChildrenFollow = true;
	}

	private void Start()
	{
		Spread();
	}

	private void OnDestroy()
	{
		PauseStack.Instance.RemovePausable(this);
	}

	private void Spread()
	{
		float spreadDistance = Random.Range(MinSpreadDistance, MaxSpreadDistance);
		// Travel time is distance over speed. For example, 0.75 / 0.75 gives 1 second, which the
		// timer in Update counts down.
		totalSpreadTime = spreadDistance / SpreadSpeed;
		spreadTimer = totalSpreadTime;

		// A zero SpreadDirection means none was set, so a random unit direction is used. Otherwise
		// only the direction of the given vector counts, not its length.
		Vector2 spreadDirection = SpreadDirection != Vector2.zero ? SpreadDirection.normalized : MathUtil.RandomOnUnitCircle();
		rigidbody2D.velocity = spreadDirection * SpreadSpeed;

		// EnableAfterBounce must be assigned. It stays hidden until the landing branch in Update
		// shows it.
		EnableAfterBounce.SetActive(false);
	}

	void Update()
	{
		if (spreadTimer > 0f)
		{
			// With the defaults (JumpCount 2, JumpDecay 0.5), progress runs from 0 to 1 and sum
			// from 0 to 2. Floor 0 is the first hop at full height and floor 1 is the second at
			// 0.5 of it.
			var progress = 1 - (spreadTimer / totalSpreadTime);
			var sum = progress * JumpCount;
			var floor = Mathf.Floor(sum);

			var adjustedJumpHeight = Mathf.Pow(JumpDecay, floor);

			// Keeps only the fraction inside the current hop, running from 0 to 1.
			sum = sum - Mathf.Floor(sum);

			// oldJumpNum starts at 0, so no sound plays on the first hop. A sound plays each time
			// a later hop begins, and once more on landing.
			if (!string.IsNullOrEmpty(SoundKey) && oldJumpNum != floor)
			{
				Audio.PostEvent(SoundKey);
				oldJumpNum = floor;
			}

		    var shadowController = GetComponentInChildren<ShadowController>();
		    if (shadowController != null)
		    {
                // 4*s*(1-s) is 0 at both ends of a hop and 1 in the middle. With defaults, the
                // peaks are 1.5 for the first hop and 0.75 for the second.
                shadowController.ShadowHeight = adjustedJumpHeight * JumpHeight * 4 * sum * (1 - sum);
		    }

			spreadTimer -= Time.deltaTime;
		}
		else
		{
			if (!string.IsNullOrEmpty(SoundKey))
			{
				Audio.PostEvent(SoundKey);
			}

			rigidbody2D.velocity = Vector2.zero;

		    var shadowController = GetComponentInChildren<ShadowController>();
		    if (shadowController != null)
		    {
		        shadowController.ShadowHeight = 0f;
		    }

			EnableAfterBounce.SetActive(true);
			// Disabling stops Update, so the landing branch runs once. OnResume keeps it that way.
			enabled = false;
		}
	}

	public void OnPause()
	{
		// The velocity is stored and zeroed so the body freezes while the world is paused.
		// OnResume restores it.
		pausedRigidBodyVelocity = rigidbody2D.velocity;
		rigidbody2D.velocity = Vector2.zero;
		pausedEnabled = enabled;
		enabled = false;
	}

	public void OnResume()
	{
		rigidbody2D.velocity = pausedRigidBodyVelocity;
		// Re-enables only if it was enabled when paused, so the landing branch does not run
		// twice.
		enabled = pausedEnabled;
	}
}
}
