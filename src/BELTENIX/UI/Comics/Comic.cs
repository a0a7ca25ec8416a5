using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace BELTENIX.UI.Comics
{
	/// <summary>
	/// A comic overlay. Its user data is the door the hero leaves through when the comic exits; the
	/// door's room may be loaded in the background while the comic plays. While it is shown, the
	/// HUD's skip button is shown too, and a click on it closes the comic.
	/// </summary>
	public class Comic : UIOverlay
	{
		public DoorNode NextDoorNode
		{
			get { return UserData as DoorNode; }
		}

		public IEnumerator OnComicSceneExitDoor()
		{
			bool done = false;
			System.Action onDone = () => done = true;
			Gameplay.Instance.Navigator.DoorExitFinished += onDone;
			Gameplay.Instance.Navigator.ExitDoor(Gameplay.Instance.Hero, NextDoorNode);
			while (!done)
			{
				yield return null;
			}
			Gameplay.Instance.Navigator.DoorExitFinished -= onDone;
			Audio.ResumeGameplayAudio();
		}

		public void OnComicScenePreload()
		{
			SceneManager.LoadSceneAsync(NextDoorNode.Room.SceneName, LoadSceneMode.Additive);
		}

		/// <summary>
		/// Unloads the preloaded room unless the hero has moved into it.
		/// </summary>
		public void OnComicSceneUnload()
		{
			if (Gameplay.Instance.Navigator.CurrentRoom != NextDoorNode.Room)
			{
				SceneManager.UnloadSceneAsync(NextDoorNode.Room.SceneName);
			}
		}

		public override void OnShow()
		{
			base.OnShow();
			Gameplay.Instance.Hud.SkipButton.SetActive(true);
			Gameplay.Instance.Hud.SkipButton.GetComponent<Button>().onClick.AddListener(Close);
		}

		public override void OnHide()
		{
			base.OnHide();
			Gameplay.Instance.Hud.SkipButton.SetActive(false);
			Gameplay.Instance.Hud.SkipButton.GetComponent<Button>().onClick.RemoveListener(Close);
		}

		public void Close()
		{
			BeltenixGame.Instance.UIStack.Pop();
		}
	}
}
