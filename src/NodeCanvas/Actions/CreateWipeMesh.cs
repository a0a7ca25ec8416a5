using BELTENIX;
using NodeCanvas.Framework;
using NodeCanvas.Variables;
using ParadoxNotion.Design;
using UnityEngine;

namespace NodeCanvas.Actions
{
	/// <summary>
	/// Creates a rectangle mesh, places it infront of the camera, and animates it live
	/// </summary>
	[Description("Creates, places and runs a wipe mesh on the main camera.")]
	[Name("Create Wipe Mesh")]
	[Category("BELTENIX - Comics")]
	public class CreateWipeMesh : ActionTask
	{
		#region Members

		public WipeMesh WipeMeshPrefab;
		public AnimationClip WipeAnimation;
		public bool WaitUntilDone = true;
		public float InitialScale = 2.0f;
		public BBGameObject SaveWipeMeshAs = new BBGameObject { blackboardOnly = true };

		private Animator animator;

		#endregion Members

		#region Properties

		protected override string info { get { return "Create Wipe Mesh" + (WipeMeshPrefab != null ? " - " + WipeMeshPrefab.name : string.Empty); } }

		#endregion Properties

		#region Methods

		protected override void OnExecute()
		{
			WipeMesh wipeMesh = Instantiate(WipeMeshPrefab, Vector3.zero, Quaternion.identity);

			// Set the initial scale up (usually a scale of 2 is enough to cover screen bounds)
			wipeMesh.WipeScale = InitialScale;

			// Parent and localize properly
			wipeMesh.transform.SetParent(Camera.main.transform, true);
			// After parenting, the world rotation stays identity, and zeroing the local position
			// puts the mesh on the camera's origin.
			wipeMesh.transform.localPosition = Vector3.zero;

			// Saved so later tasks can reach the mesh; this action never destroys it.
			this.SaveWipeMeshAs.value = wipeMesh.gameObject;

			this.animator = wipeMesh.GetComponent<Animator>();
			// Needs an Animator state named after the clip.
			this.animator.Play(this.WipeAnimation.name);

			if (!WaitUntilDone)
			{
				// Finish without waiting for wipe mesh to finish animating
				EndAction(true);
			}
		}

		protected override void OnUpdate()
		{
			AnimatorStateInfo currentState = this.animator.GetCurrentAnimatorStateInfo(0);
			// Waits for the clip length divided by the animator speed, e.g. a 2 s clip at speed 2
			// ends after 1 s; a speed of 0 never ends.
			if (WaitUntilDone && currentState.IsName(this.WipeAnimation.name) && this.elapsedTime >= currentState.length / this.animator.speed)
			{
				EndAction(true);
			}
		}

		#endregion Methods
	}
}
