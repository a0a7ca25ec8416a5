#pragma warning disable 1591
namespace BELTENIX.Battles
{
	using System.Linq;
	using UnityEngine;

	/// <summary>
	/// A fight with the enemies under this object, whose attacks draw on a budget of AttackTokens.
	/// It is defeated when ended so or when all its enemies are dead.
	/// </summary>
	public class Battle : MonoBehaviour
	{
		public int AttackTokens = 1;

		private int tokensInUse;

		public DefeatableState State { get; private set; }

		/// <summary>
		/// Starts an inactive battle and activates its enemies.
		/// </summary>
		public bool TryBeginBattle()
		{
			if (State != DefeatableState.Inactive)
			{
				return false;
			}
			State = DefeatableState.Active;
			foreach (Enemy enemy in GetComponentsInChildren<Enemy>(true))
			{
				enemy.gameObject.SetActive(true);
			}
			return true;
		}

		/// <summary>
		/// Defeated, or back to inactive when not; the tokens are returned.
		/// </summary>
		public void EndBattle(bool defeated)
		{
			State = defeated ? DefeatableState.Defeated : DefeatableState.Inactive;
			tokensInUse = 0;
		}

		/// <summary>
		/// Grants all the tokens or none.
		/// </summary>
		public bool RequestTokens(int count)
		{
			if (tokensInUse + count > AttackTokens)
			{
				return false;
			}
			tokensInUse += count;
			return true;
		}

		public void ReleaseTokens(int count)
		{
			tokensInUse = Mathf.Max(0, tokensInUse - count);
		}

		private void Update()
		{
			if (State == DefeatableState.Active && GetComponentsInChildren<Enemy>().All(enemy => enemy.Health.IsDead()))
			{
				EndBattle(true);
			}
		}
	}
}
#pragma warning restore 1591
