using System.Collections;
using UnityEngine.SceneManagement;

namespace BELTENIX.UI.Comics
{
	/// <summary>
	/// A comic overlay. Its user data is the door the hero leaves through when the comic exits; the
	/// door's room may be loaded in the background while the comic plays.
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

		public void Close()
		{
			BeltenixGame.Instance.UIStack.Pop();
		}
	}
}
