#pragma warning disable 1591
namespace BELTENIX
{
	using System.Collections.Generic;

	/// <summary>
	/// Nested pauses. Each Pause pushes its flags and pauses the registered pausables they cover;
	/// Resume undoes the last Pause, resuming the paused ones that no remaining entry covers.
	/// </summary>
	public class PauseStack
	{
		private static PauseStack instance;

		private readonly List<IPausable> pausables = new List<IPausable>();

		private readonly List<IPausable> paused = new List<IPausable>();

		private readonly List<PauseFlags> entries = new List<PauseFlags>();

		public static PauseStack Instance
		{
			get { return instance ?? (instance = new PauseStack()); }
		}

		public void AddPausable(IPausable pausable)
		{
			pausables.Add(pausable);
		}

		public void RemovePausable(IPausable pausable)
		{
			pausables.Remove(pausable);
			paused.Remove(pausable);
		}

		public void Pause(PauseFlags flags)
		{
			entries.Add(flags);
			foreach (IPausable pausable in pausables.ToArray())
			{
				if ((pausable.PauseFlags & flags) != 0 && !paused.Contains(pausable))
				{
					paused.Add(pausable);
					pausable.OnPause();
				}
			}
		}

		public void Resume()
		{
			if (entries.Count == 0)
			{
				return;
			}
			entries.RemoveAt(entries.Count - 1);
			foreach (IPausable pausable in paused.ToArray())
			{
				if (!entries.Exists(flags => (pausable.PauseFlags & flags) != 0))
				{
					paused.Remove(pausable);
					pausable.OnResume();
				}
			}
		}
	}
}
#pragma warning restore 1591
