#pragma warning disable 1591
namespace BELTENIX
{
	using System.Collections.Generic;
	using BELTENIX.Steering;
	using UnityEngine;

	/// <summary>
	/// A fighting character. It is always in one of its states ("Idle", "Hurt", "Knockdown",
	/// "Dead", "Punch", ...); a state that runs out returns it to Idle, except Dead. It faces by
	/// the sign of localScale.x.
	/// </summary>
	[RequireComponent(typeof(Health), typeof(SteeringAgent))]
	public class Entity : MonoBehaviour
	{
		/// <summary>
		/// What attacks hit; its own Collider2D unless set.
		/// </summary>
		public Collider2D DamageCollider;

		/// <summary>
		/// Where its drops appear, from its position.
		/// </summary>
		public Vector2 DropOffset;

		public MeleeAttackState Punch = new MeleeAttackState { Key = "Punch", Duration = 0.5f };

		private readonly Dictionary<string, IEntityState> states = new Dictionary<string, IEntityState>();
		private EntityState idle;
		private EntityState hurt;
		private EntityState knockdown;
		private EntityState dead;

		public Health Health { get { return GetComponent<Health>(); } }

		public SteeringAgent Steering { get { return GetComponent<SteeringAgent>(); } }

		public IDictionary<string, IEntityState> StatesByKey { get { return states; } }

		public IEntityState State { get; private set; }

		protected virtual void Awake()
		{
			if (DamageCollider == null)
			{
				DamageCollider = GetComponent<Collider2D>();
			}
			idle = AddState(new EntityState { Key = "Idle", Duration = 0.5f });
			hurt = AddState(new EntityState { Key = "Hurt", Duration = 0.3f });
			knockdown = AddState(new EntityState { Key = "Knockdown", Duration = 1.5f });
			dead = AddState(new EntityState { Key = "Dead", Duration = 1f });
			AddState(Punch);
			State = idle;
		}

		protected EntityState AddState(EntityState state)
		{
			state.Attach(this);
			states[state.Key] = state;
			return state;
		}

		public bool CanAttack()
		{
			return State == idle;
		}

		/// <summary>
		/// False when dead or the key is unknown. Entering the current state again restarts it.
		/// </summary>
		public bool SetState(string key)
		{
			IEntityState state;
			if (State == dead || !states.TryGetValue(key, out state))
			{
				return false;
			}
			Enter((EntityState)state);
			return true;
		}

		public void LookAt(Vector2 point)
		{
			Steering.LookAt(point);
		}

		public void SetFacingDirection(Vector2 direction)
		{
			Steering.LookAt(transform.position.XY() + direction);
		}

		/// <summary>
		/// False when it is gone, dead or knocked down.
		/// </summary>
		public bool IsValidTarget(DamageType type = DamageType.None)
		{
			return this != null && gameObject.activeInHierarchy && !Health.IsDead() && State != knockdown;
		}

		/// <summary>
		/// Kills it with the death state. An invincible one dies only when forced.
		/// </summary>
		public void Kill(GameObject source, DamageType type = DamageType.None, ImpactSound sound = ImpactSound.None, Hero.AttackType attack = Hero.AttackType.None, float knockback = 0f, bool force = false)
		{
			if (State == dead || (Health.Invincible && !force))
			{
				return;
			}
			Health.Value = 0;
			PostImpact(sound);
			Enter(dead);
			OnKilled();
		}

		/// <summary>
		/// Damages it and plays the reaction: a flinch, none for NoFlinch, or a knockdown (also with
		/// no damage). Killed when its health runs out.
		/// </summary>
		public void Hurt(GameObject source, int damage, DamageType type, ImpactSound sound)
		{
			if (!IsValidTarget(type))
			{
				return;
			}
			Health.Hurt(damage);
			if (Health.IsDead())
			{
				Kill(source, type, sound);
				return;
			}
			PostImpact(sound);
			if (type == DamageType.Knockdown)
			{
				Enter(knockdown);
			}
			else if (type != DamageType.NoFlinch)
			{
				Enter(hurt);
			}
		}

		protected virtual void Update()
		{
			EntityState state = (EntityState)State;
			if (state.Tick(Time.deltaTime))
			{
				if (state == dead)
				{
					OnDeathFinished();
				}
				else
				{
					State = idle;
					idle.Enter();
				}
				state.RaiseDone();
			}
		}

		protected virtual void OnKilled()
		{
		}

		/// <summary>
		/// Called when the death state has run out.
		/// </summary>
		protected virtual void OnDeathFinished()
		{
		}

		private void Enter(EntityState next)
		{
			EntityState previous = (EntityState)State;
			State = next;
			next.Enter();
			if (previous != next)
			{
				previous.RaiseExited();
			}
		}

		private void PostImpact(ImpactSound sound)
		{
			if (sound != ImpactSound.None)
			{
				Audio.PostEvent("Impact_" + sound, gameObject);
			}
		}
	}
}
#pragma warning restore 1591
