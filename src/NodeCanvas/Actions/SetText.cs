/*
 * An action that sets the localization Key on TargetText instead of writing literal text, then
 * succeeds at once.
 */
using BELTENIX;
using BELTENIX.UI;
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using UnityEngine.UI;

namespace NodeCanvas.Actions
{
	[Name("Set Text")]
	[Category("BELTENIX - Comics")]
	[Description("Sets a text string on a UI Text")]
	public class SetText : ActionTask
	{
        public LocalizeText TargetText;
		public string NewKey;

		protected override string info
		{
			get
			{
				// A null key appears as an empty string, giving for example "Label.Key =".
				return ( TargetText != null ? TargetText.name + "." : string.Empty ) + "Key =" + (NewKey != null ? NewKey : string.Empty);
			}
		}

		protected override void OnExecute()
		{
			TargetText.Key = NewKey;
			EndAction(true);
		}

    }
}
