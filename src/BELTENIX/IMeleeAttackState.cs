#pragma warning disable 1591
namespace BELTENIX
{
	using UnityEngine;

	public interface IMeleeAttackState : IEntityState
	{
		DamageType DamageType { get; }

		/// <summary>
		/// The attack's world hit box for the entity's current facing.
		/// </summary>
		Bounds GetFacingHitBounds();

		/// <summary>
		/// Where the entity must stand to hit Gameplay's EnemyTarget.
		/// </summary>
		Vector2 GetAttackTargetLocation();
	}
}
#pragma warning restore 1591
