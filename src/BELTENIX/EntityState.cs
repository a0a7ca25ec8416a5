#pragma warning disable 1591
namespace BELTENIX
{
	using System;

	/// <summary>
	/// A state of an Entity that ends after Duration seconds.
	/// </summary>
	[Serializable]
	public class EntityState : IEntityState
	{
		public string Key;
		public float Duration;

		private bool ended;

		public event Action OnDone;
		public event Action OnExited;

		protected Entity Entity { get; private set; }

		protected float Elapsed { get; private set; }

		internal void Attach(Entity entity)
		{
			Entity = entity;
		}

		internal void Enter()
		{
			Elapsed = 0f;
			ended = false;
		}

		/// <summary>
		/// Advances the state; true on the frame its Duration runs out, the first one for a zero
		/// Duration.
		/// </summary>
		internal virtual bool Tick(float deltaTime)
		{
			if (ended)
			{
				return false;
			}
			Elapsed += deltaTime;
			ended = Elapsed >= Duration;
			return ended;
		}

		internal void RaiseDone()
		{
			if (OnDone != null)
			{
				OnDone();
			}
		}

		internal void RaiseExited()
		{
			if (OnExited != null)
			{
				OnExited();
			}
		}
	}
}
#pragma warning restore 1591
