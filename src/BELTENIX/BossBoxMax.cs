#pragma warning disable 1591
namespace BELTENIX
{
	using UnityEngine;

	/// <summary>
	/// A boss whose "Teleport" state ends with it at TeleportTarget.
	/// </summary>
	public class BossBoxMax : Enemy
	{
		public Transform TeleportTarget;

		protected override void Awake()
		{
			base.Awake();
			AddState(new EntityState { Key = "Teleport", Duration = 0.5f }).OnDone += () =>
			{
				if (TeleportTarget != null)
				{
					transform.position = TeleportTarget.position;
				}
			};
		}
	}
}
#pragma warning restore 1591
