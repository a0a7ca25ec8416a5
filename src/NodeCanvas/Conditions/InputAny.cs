using BELTENIX;
using NodeCanvas.Framework;
using ParadoxNotion.Design;

namespace NodeCanvas.Conditions
{
	/// <summary>
	/// Input from any source.
	/// </summary>
	[Category("BELTENIX - Comics")]
	[Name("Input Any")]
	[Description("Returns success as soon as any input is detected from any source.")]
	public class InputAny : ConditionTask
	{
		#region Properties
		protected override string info
		{
			// Minimum length is for reserving constant info space!
			get
			{
				return "Input Any";
			}
		}
		#endregion

		#region Methods

		protected override string OnInit()
		{
			// Listen for touch events (but only once!)
			TouchController.Instance.OnTouchBegan -= Touch;
			// Removing first keeps a single subscription if init runs again; removing a handler
			// that is not subscribed does nothing.
			TouchController.Instance.OnTouchBegan += Touch;

			return base.OnInit();
		}

		protected void OnDestroy()
		{
			// Stop listening for touch events
			TouchController.Instance.OnTouchBegan -= Touch;
		}

		/// <summary>
		/// Success comes only from Touch calling YieldReturn when a touch begins.
		/// </summary>
		protected override bool OnCheck()
		{
			// Yield on touch from outside
			return false;
		}
		#endregion Methods

		// EVENTS

		#region Touch

		private void Touch(TouchInfo touchInfo)
		{
			YieldReturn(true);
		}

		#endregion Touch

	}
}
