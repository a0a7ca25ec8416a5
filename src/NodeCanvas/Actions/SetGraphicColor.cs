/*
 * An action that assigns NewColor to TargetGraphic and succeeds at once.
 */
using BELTENIX;
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using UnityEngine.UI;

namespace NodeCanvas.Actions
{
	[Name("Set Graphic Color")]
	[Category("BELTENIX - Comics")]
	[Description("Sets a new color on the given Graphic.")]
	public class SetGraphicColor : ActionTask
	{
		public Graphic TargetGraphic;
		public UnityEngine.Color NewColor;

		protected override string info
		{
			get
			{
				// The graphic name prefix is left out when no target is assigned, giving just
				// "SetColor(...)".
				return ( TargetGraphic != null ? TargetGraphic.name + "." : string.Empty ) + "SetColor(" + NewColor.ToString() + ")";
			}
		}

		protected override void OnExecute()
		{
			TargetGraphic.color = NewColor;
			EndAction(true);
		}
	}
}
