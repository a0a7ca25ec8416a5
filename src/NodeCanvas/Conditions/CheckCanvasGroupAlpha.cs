/*
 * Compares a CanvasGroup's alpha with a blackboard float, using the selected CheckMode. The editor
 * label spells out the same comparison.
 */
using BELTENIX.UI.Comics;
using NodeCanvas.Framework;
using NodeCanvas.Variables;
using ParadoxNotion.Design;
using UnityEngine;

namespace NodeCanvas.Conditions
{
	/// <summary>
	/// Check CanvasGroup alpha value.
	/// BBVariable uses Value.
	/// </summary>
	[Name("Check Canvas Group Alpha")]
	[Category("BELTENIX - Comics")]
	[Description("Returns success if the specified alpha value comparison is true.")]
	public class CheckCanvasGroupAlpha : ConditionTask
	{
		#region Members
		public enum Mode { EqualTo, GreaterThan, LessThan };

		public CanvasGroup CanvasGroup;
		public Mode CheckMode;
		public BBFloat Value = 0.0f;
		#endregion Members

		#region Properties
		/// <summary>
		/// Value is shown with two decimals, so 0.5 appears as 0.50.
		/// </summary>
		protected override string info
		{
			// Minimum length is for reserving constant info space!
			get { return (this.CanvasGroup != null ? this.CanvasGroup.name + "." : string.Empty) + "alpha" + ((this.CheckMode == Mode.EqualTo) ? " == " : (this.CheckMode == Mode.GreaterThan) ? " > " : " < ") + Value.value.ToString("0.00"); }
		}
		#endregion Properties
		#region Methods
		protected override bool OnCheck()
		{
			if (this.CheckMode == Mode.EqualTo)
			{
				// This is an exact float comparison, so it matches only when alpha equals Value
				// exactly, for example 1.0 once a fade has finished rather than 0.999 partway
				// through.
				return this.CanvasGroup.alpha == Value.value;
			}
			else if (this.CheckMode == Mode.GreaterThan)
			{
				return this.CanvasGroup.alpha > Value.value;
			}
			// Any mode other than EqualTo and GreaterThan falls through to this less-than test.
			return this.CanvasGroup.alpha < Value.value;
		}
		#endregion Methods
	}
}
