/*
 * An action that, in Pause mode, pushes a pause with PauseFlags onto PauseStack and, in Resume
 * mode, resumes; it then succeeds at once.
 */
using BELTENIX;
using NodeCanvas.Framework;
using ParadoxNotion.Design;

namespace NodeCanvas.Actions
{
	[Name("Set Paused")]
	[Category("BELTENIX - Comics")]
	[Description("Pauses or resumes gameplay.")]
	public class SetPaused : ActionTask
	{
		public enum Mode
		{
			Pause,
			Resume
		}

		public Mode PauseMode;
		public PauseFlags PauseFlags = PauseFlags.All;

		protected override string info
		{
			get
			{
				// The label shows the flags only in Pause mode.
				return PauseMode == Mode.Pause ? "Pause " + PauseFlags.ToString() : "Resume";
			}
		}

		protected override void OnExecute()
		{
			if (PauseMode == Mode.Pause)
			{
				PauseStack.Instance.Pause(PauseFlags);
			}
			else
			{
				// Resume takes no flags, so PauseFlags has no effect in Resume mode.
				PauseStack.Instance.Resume();
			}

			EndAction(true);
		}
	}
}
