/*
 * While running, this action writes the blackboard float TimerValue into TextLabel as seconds with
 * two decimals, so 3.14159 shows as "3.14s". It never ends itself.
 */
using BELTENIX.UI;
using NodeCanvas.Framework;
using NodeCanvas.Variables;
using ParadoxNotion;
using ParadoxNotion.Design;
using UnityEngine.UI;

namespace NodeCanvas.Actions
{
	[Category("BELTENIX - Comics")]
	[Name("Update Text Label Timer")]
	[Description("Updates a Text Label's text contents with the specified blackboard timer float.")]
	public class UpdateTextLabelTimer : ActionTask
	{
		public Text TextLabel;

		[BlackboardOnly] 
		public BBFloat TimerValue;

		protected override void OnUpdate()
		{
			TextLabel.text = TimerValue.value.ToString("0.00") + "s";
		}
	}
}
