/*
 * Succeeds once a slidable has moved at least a given fraction of its maximum distance. Progress
 * is DistanceOffset divided by DistanceMax, compared with Threshold.
 */
using BELTENIX.UI.Comics;
using NodeCanvas.Framework;
using NodeCanvas.Variables;
using ParadoxNotion.Design;

namespace NodeCanvas.Conditions
{
	/// <summary>
	/// Check Slidable Distance.
	/// BBVariable uses Value.
	/// </summary>
	[Category("BELTENIX - Comics")]
	[Description("Returns success if the slidable is past the threshold.")]
	[Name("Check Slidable Distance")]
	public class CheckSlidableDistance : ConditionTask
	{
		#region Members
		public ComicSlidable Slidable;
		[SliderField(0.0f, 1.0f)]
		public BBFloat Threshold = 0.75f;
		#endregion Members

		#region Properties
		/// <summary>
		/// The cast truncates, so a threshold of 0.755 is labelled 75%.
		/// </summary>
		protected override string info
		{
			// Minimum length is for reserving constant info space!
			get { return "Slidable Distance > " + (int)(this.Threshold.value * 100.0f) + "%"; }
		}
		#endregion Properties
		#region Methods
		protected override bool OnCheck()
		{
			// With an offset of 30 and a maximum of 40, progress is 0.75, which meets the default
			// threshold of 0.75.
			float slidableProgress = this.Slidable.DistanceOffset / this.Slidable.DistanceMax;
			return slidableProgress >= this.Threshold.value;
		}
		#endregion Methods
	}
}
