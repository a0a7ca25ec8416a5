using BELTENIX.UI.Comics;
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using System.Collections;
using UnityEngine;

namespace NodeCanvas.Actions
{
	/// <summary>
	/// Switch to the next scene in the background.
	/// If in the right context, this should be the last action in the sequence.
	/// </summary>
	[Category("BELTENIX - Comics")]
	[Description("Switch to the next scene in the background")]
	[Name("Go To Next Scene")]
	public class ComicSceneExitDoor : ActionTask
	{
		#region Members
		public Comic Comic;
		#endregion Members

		#region Methods
		protected override void OnExecute()
		{
			// Without a comic or a next door, gameplay audio resumes and the action succeeds at
			// once; otherwise it keeps running until the comic's exit finishes.
			if (this.Comic != null && this.Comic.NextDoorNode != null)
			{
				StartCoroutine(ComicExitDoor());
			}
			else
			{
				Audio.ResumeGameplayAudio();
				EndAction(true);
			}
		}

		/// <summary>
		/// Exits the comic scene through the door.
		/// </summary>
		private IEnumerator ComicExitDoor()
		{
			// Waits on whatever the comic returns before reporting success.
			yield return this.Comic.OnComicSceneExitDoor();

			EndAction(true);
		}
		#endregion Methods
	}

	/// <summary>
	/// Preload the next scene in the background.
	/// Feel free to put this at the very beginning of the sequence.
	/// </summary>
	[Name("Preload Next Scene")]
	[Description("Preload the next scene in the background")]
	[Category("BELTENIX - Comics")]
	public class ComicScenePreload : ActionTask
	{
		#region Members
		public Comic Comic;
		#endregion Members
		#region Methods
		protected override void OnExecute()
		{
			if (this.Comic != null && this.Comic.NextDoorNode != null)
			{
				this.Comic.OnComicScenePreload();
			}

			// Succeeds either way, so the graph continues even when there is no next door to
			// preload.
			EndAction(true);
		}
		#endregion Methods
	}

	/// <summary>
	/// Unload the background scene. Recommended to put this in last.
	/// Could be useful if you're doing lots in the background and want to save memory.
	/// </summary>
	[Name("Scene Unload")]
	[Category("BELTENIX - Comics")]
	[Description("Unload the background scene")]
	public class ComicSceneUnload : ActionTask
	{
		#region Members
		public Comic Comic;
		#endregion Members
		#region Methods
		protected override void OnExecute()
		{
			if (this.Comic != null && this.Comic.NextDoorNode != null)
			{
				this.Comic.OnComicSceneUnload();
			}

			// Also succeeds when nothing was unloaded.
			EndAction(true);
		}
		#endregion Methods
	}
}
