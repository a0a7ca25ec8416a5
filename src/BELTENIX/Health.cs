#pragma warning disable 1591
namespace BELTENIX
{
	using UnityEngine;

	/// <summary>
	/// Hit points, full from Awake; an Invincible one takes no damage.
	/// </summary>
	public class Health : MonoBehaviour
	{
		public int MaxValue = 10;
		public bool Invincible;

		public int Value { get; internal set; }

		private void Awake()
		{
			Value = MaxValue;
		}

		public void Hurt(int amount)
		{
			if (!Invincible)
			{
				Value = Mathf.Max(0, Value - amount);
			}
		}

		public void Heal(int amount)
		{
			Value = Mathf.Min(MaxValue, Value + amount);
		}

		public void ResetToFull()
		{
			Value = MaxValue;
		}

		public bool IsDead()
		{
			return Value <= 0;
		}
	}
}
#pragma warning restore 1591
