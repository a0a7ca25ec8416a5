#pragma warning disable 1591
namespace BELTENIX
{
	using System;
	using UnityEngine;

	/// <summary>
	/// A melee attack. At HitTime it hurts each entity of the other side (enemies or not) whose
	/// damage collider its hit box touches; a hero with max damage deals the target's full health.
	/// </summary>
	[Serializable]
	public class MeleeAttackState : EntityState, IMeleeAttackState
	{
		public Vector2 HitOffset = new Vector2(0.6f, 0f);
		public Vector2 HitSize = new Vector2(0.6f, 0.4f);
		public float HitTime = 0.2f;
		public int Damage = 1;

		[SerializeField]
		private DamageType damageType = DamageType.None;

		public DamageType DamageType { get { return damageType; } }

		public Bounds GetFacingHitBounds()
		{
			Vector3 position = Entity.transform.position;
			float facing = Entity.transform.localScale.x < 0f ? -1f : 1f;
			return new Bounds(new Vector3(position.x + HitOffset.x * facing, position.y + HitOffset.y, position.z), HitSize);
		}

		/// <summary>
		/// The spot, on the side the entity is on now, where its hit box centres on the target's
		/// damage collider.
		/// </summary>
		public Vector2 GetAttackTargetLocation()
		{
			Vector3 target = Gameplay.Instance.EnemyTarget.DamageCollider.bounds.center;
			float side = target.x >= Entity.transform.position.x ? 1f : -1f;
			return new Vector2(target.x - HitOffset.x * side, target.y - HitOffset.y);
		}

		internal override bool Tick(float deltaTime)
		{
			if (Elapsed <= HitTime && Elapsed + deltaTime > HitTime)
			{
				Hit();
			}
			return base.Tick(deltaTime);
		}

		private void Hit()
		{
			Bounds hitBounds = GetFacingHitBounds();
			Hero hero = Entity as Hero;
			foreach (Entity target in UnityEngine.Object.FindObjectsOfType<Entity>())
			{
				if ((target is Enemy) != (Entity is Enemy) && target.DamageCollider != null
					&& target.IsValidTarget(damageType) && hitBounds.IntersectsXY(target.DamageCollider.bounds))
				{
					int damage = hero != null && hero.HasMaxDamage ? target.Health.MaxValue : Damage;
					target.Hurt(Entity.gameObject, damage, damageType, ImpactSound.Punch);
				}
			}
		}
	}
}
#pragma warning restore 1591
