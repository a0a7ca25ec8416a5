#pragma warning disable 1591
namespace BELTENIX
{
	using BELTENIX.Battles;
	using BELTENIX.Steering;
	using NodeCanvas.BehaviourTrees;

	/// <summary>
	/// An enemy, driven by the behaviour tree on it. Its steering slots are the SteeringAgent's;
	/// its attack tokens come from the Battle it sits under, if any. Destroyed once its death has
	/// played.
	/// </summary>
	public class Enemy : Entity
	{
		public enum SteeringSlots
		{
			Primary,
			Secondary
		}

		public SteeringBehaviourHandle[] SteeringBehaviourSlots { get { return Steering.Slots; } }

		/// <summary>
		/// Off stops its tree, which rests its tasks and returns the attack tokens it holds; on
		/// starts it again.
		/// </summary>
		public bool IsBehaviourTreeEnabled
		{
			get { return GetComponent<BehaviourTree>().enabled; }
			set
			{
				BehaviourTree tree = GetComponent<BehaviourTree>();
				if (tree.enabled == value)
				{
					return;
				}
				tree.enabled = value;
				if (value)
				{
					tree.StartGraph();
				}
				else
				{
					tree.StopGraph();
				}
			}
		}

		/// <summary>
		/// Set on a pooled clone; it then plays its "Spawn" state.
		/// </summary>
		public bool Spawned { get; set; }

		public Battle TokenHolder { get { return GetComponentInParent<Battle>(); } }

		public void Taunt()
		{
			Audio.PostEvent("Enemy_Taunt", gameObject);
		}

		protected override void Awake()
		{
			base.Awake();
			AddState(new EntityState { Key = "Spawn", Duration = 1f });
		}

		protected override void Update()
		{
			if (Spawned)
			{
				Spawned = false;
				SetState("Spawn");
			}
			base.Update();
		}

		/// <summary>
		/// Stops its tree, which returns the attack tokens it holds.
		/// </summary>
		protected override void OnKilled()
		{
			if (GetComponent<BehaviourTree>() != null)
			{
				IsBehaviourTreeEnabled = false;
			}
		}

		protected override void OnDeathFinished()
		{
			Destroy(gameObject);
		}
	}
}
#pragma warning restore 1591
