#pragma warning disable 1591
namespace BELTENIX
{
	using System;
	using BELTENIX.Saves;
	using BELTENIX.Steering;
	using BELTENIX.UI.Hud;
	using UnityEngine;

	/// <summary>
	/// The player's character.
	/// </summary>
	public class Hero : Entity
	{
		private const float DOLLY_DIALOGUE_INTERVAL = 10f;

		public enum AttackType
		{
			None
		}

		public enum TransitionType
		{
			None,
			Exiting
		}

		public SuperMeter Super = new SuperMeter();
		public bool HasMaxDamage;
		public TransitionType TransitionState;

		private readonly FollowPath scriptedMove = new FollowPath();
		private float nextDollyDialogueTime;

		/// <summary>
		/// The hero part of the current save.
		/// </summary>
		public HeroProfile HeroProfile { get { return SaveSystem.Instance.CurrentSaveProfile.HeroProfile; } }

		/// <summary>
		/// Walks to the target in steering slot 0; onArrived (may be null) runs when the walk ends.
		/// </summary>
		public void MoveTo(Vector3 target, Action onArrived)
		{
			SteeringBehaviourHandle slot = Steering.Slots[0];
			slot.Target = scriptedMove;
			scriptedMove.SetDestination(transform.position, target, arrived =>
			{
				if (slot.Target == scriptedMove)
				{
					slot.Target = null;
				}
				if (onArrived != null)
				{
					onArrived();
				}
			});
		}

		/// <summary>
		/// Says that the dolly is missing, at most once every DOLLY_DIALOGUE_INTERVAL seconds unless
		/// forced.
		/// </summary>
		public void TryPlayDollyMissingDialogue(bool force)
		{
			if (!force && Time.time < nextDollyDialogueTime)
			{
				return;
			}
			nextDollyDialogueTime = Time.time + DOLLY_DIALOGUE_INTERVAL;
			Gameplay.Instance.Hud.Dialogue.ProcessDialogueInfo(new DialogueInfo { NameKey = EntityNameKey.Hero, TextKey = "Hero_DollyMissing" });
		}
	}
}
#pragma warning restore 1591
