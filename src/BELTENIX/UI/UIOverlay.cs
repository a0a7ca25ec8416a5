#pragma warning disable 1591
namespace BELTENIX.UI
{
	using System.Collections.Generic;
	using UnityEngine;

	/// <summary>
	/// The root of an overlay scene. It hands itself to the UIStack, which shows, hides, pushes
	/// and pops it.
	/// </summary>
	public class UIOverlay : MonoBehaviour
	{
		public List<string> PreloadScenes = new List<string>();
		public bool KeepAncestorPreloads = true;
		public List<string> DeferredPreloadScenes = new List<string>();

		/// <summary>
		/// The data pushed with the scene.
		/// </summary>
		protected object UserData { get; private set; }

		protected virtual void Awake()
		{
			BeltenixGame.Instance.UIStack.Assign(gameObject.scene.name, this);
		}

		public virtual void AssignUserData(object data)
		{
			UserData = data;
		}

		public virtual void OnPushed()
		{
		}

		public virtual void OnPopped()
		{
		}

		public virtual void OnShow()
		{
			gameObject.SetActive(true);
		}

		public virtual void OnHide()
		{
			gameObject.SetActive(false);
		}
	}
}
#pragma warning restore 1591
