/*
 * An action that fetches the WipeMesh component from the WipeMesh blackboard object, sets its
 * WipeCenter to NewCenter, and succeeds at once.
 */
using BELTENIX;
using NodeCanvas.Framework;
using NodeCanvas.Variables;
using ParadoxNotion.Design;
using UnityEngine;

namespace NodeCanvas.Actions
{
	[Name("Set Wipe Mesh Center")]
	[Category("BELTENIX - Comics")]
	[Description("Update the wipe center of a wipe mesh.")]
	public class SetWipeMeshCenter : ActionTask
	{

		public BBGameObject WipeMesh;
		public BBVector NewCenter = Vector3.zero;

		protected override string info
		{
			get
			{
                // The label reads WipeMesh.value, so the BBGameObject itself must be assigned.
                return "Set Wipe Mesh Center" + ( WipeMesh.value != null ? " - " + WipeMesh.value.name : string.Empty );
			}
		}

		protected override void OnExecute()
		{
            // The component is looked up on each execution, so a newly bound object is picked up.
            WipeMesh wipeMesh = WipeMesh.value.GetComponent<WipeMesh>();
            wipeMesh.WipeCenter = NewCenter;

			EndAction(true);
		}
    }
}
