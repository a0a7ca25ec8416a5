/*
 * A condition that passes while FreeWheel.IsReadyToPlayAds is true, the same check RequestAd uses
 * to skip a new request.
 */
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using UnityEngine;

namespace NodeCanvas.Conditions
{
	[Name("Is Ad Ready")]
	[Category("FreeWheel")]
	[Description("Checks if an ad is ready to be displayed")]
	public class IsAdReady : ConditionTask
	{
		protected override bool OnCheck()
		{
			return FreeWheel.IsReadyToPlayAds();
		}
	}
}
