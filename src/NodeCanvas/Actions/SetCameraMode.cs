/*
 * An action that sets the gameplay camera controller's mode and target, switches its
 * CameraPostProcess on or off, and then succeeds at once.
 */
using BELTENIX;
using NodeCanvas.Framework;
using NodeCanvas.Variables;
using ParadoxNotion.Design;

namespace NodeCanvas.Actions
{
	[Name("Set Camera Mode")]
	[Description("Change the camera mode")]
	[Category("BELTENIX - Comics")]
	public class SetCameraMode : ActionTask
	{
		public CameraMode CameraMode = CameraMode.Gameplay;
		public BBGameObject Target;
        public bool Blurry;

		protected override string info
		{
			get
			{
				return "Camera: " + CameraMode.ToString();
			}
		}

		protected override void OnExecute()
		{
			var gameplay = Gameplay.Instance;
			gameplay.CameraController.Mode = CameraMode;
			// An unset Target makes the camera follow the hero.
			gameplay.CameraController.Target = Target.isNull ? gameplay.Hero.transform : Target.value.transform;
			// Post-processing runs only when Blurry is checked; otherwise it is turned off.
			gameplay.CameraController.GetComponent<CameraPostProcess>().enabled = Blurry;
			EndAction(true);
		}
    }
}
