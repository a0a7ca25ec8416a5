#pragma warning disable 1591
namespace BELTENIX
{
	using System.Collections.Generic;

	/// <summary>
	/// Nested pauses. Each Pause pushes its flags; a pausable is paused while any pushed entry
	/// covers its flags, and Resume undoes the last Pause.
	/// </summary>
	public class PauseStack
	{
		private static PauseStack instance;

		private readonly List<IPausable> pausables = new List<IPausable>();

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
		}

		public void Pause(PauseFlags flags)
		{
			foreach (IPausable pausable in pausables.ToArray())
			{
				if ((pausable.PauseFlags & flags) != 0 && !IsCovered(pausable))
				{
					pausable.OnPause();
				}
			}
			entries.Add(flags);
		}

		public void Resume()
		{
			if (entries.Count == 0)
			{
				return;
			}
			PauseFlags flags = entries[entries.Count - 1];
			entries.RemoveAt(entries.Count - 1);
			foreach (IPausable pausable in pausables.ToArray())
			{
				if ((pausable.PauseFlags & flags) != 0 && !IsCovered(pausable))
				{
					pausable.OnResume();
				}
			}
		}

		private bool IsCovered(IPausable pausable)
		{
			return entries.Exists(flags => (pausable.PauseFlags & flags) != 0);
		}
	}
}
#pragma warning restore 1591
