#pragma warning disable 1591
namespace BELTENIX
{
	using UnityEngine;

	/// <summary>
	/// A boss that stays in its "Vulnerable" state, after a slam, for SlamVulnerableDuration
	/// seconds.
	/// </summary>
	public class BossDarrell : Enemy
	{
		[SerializeField]
		private EntityState vulnerable = new EntityState { Key = "Vulnerable", Duration = 2f };

		public float SlamVulnerableDuration
		{
			get { return vulnerable.Duration; }
			set { vulnerable.Duration = value; }
		}

		protected override void Awake()
		{
			base.Awake();
			AddState(vulnerable);
		}
	}
}
#pragma warning restore 1591
