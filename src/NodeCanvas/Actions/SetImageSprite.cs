/*
 * An action that gives TargetImage a new sprite, optionally resizes it to the sprite's native
 * size, and succeeds at once.
 */
using BELTENIX;
using NodeCanvas.Framework;
using NodeCanvas.Variables;
using ParadoxNotion.Design;
using UnityEngine;
using UnityEngine.UI;

namespace NodeCanvas.Actions
{
	[Name("Set Image Sprite")]
	[Category("BELTENIX - Comics")]
	[Description("Sets a new sprite on the given Image.")]
	public class SetImageSprite : ActionTask
	{
		public Image TargetImage;
		public Sprite NewSprite;
		public BBBool SetNativeSize = false;

		protected override string info {
			get {
				// The label reads like "Image.SetSprite(Name)", leaving out each part whose object
				// is unassigned.
				return ( TargetImage != null ? TargetImage.name + "." : string.Empty ) + "SetSprite" + ( NewSprite != null ? "(" + NewSprite.name + ")" : string.Empty );
			}
		}

		protected override void OnExecute()
		{
			TargetImage.sprite = NewSprite;

			// This runs after the sprite is assigned, so Image.SetNativeSize uses the new sprite's
			// pixel size.
			if (SetNativeSize)
			{
				TargetImage.SetNativeSize();
			}

			EndAction(true);
		}
	}
}
