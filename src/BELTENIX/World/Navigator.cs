using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace BELTENIX.World
{
/// <summary>
/// Moves the hero between rooms. Each room is an additive scene; the room left is unloaded.
/// </summary>
public class Navigator : MonoBehaviour
{
	public RoomNode CurrentRoom;

	public event Action DoorExitFinished;
	public event Action<RoomNode, RoomNode> RoomLoadStarted;
	public event Action<RoomNode, RoomNode> RoomLoadFinished;

	/// <summary>
	/// Starts the move; the events follow on later frames, once the room has loaded.
	/// </summary>
	public void ExitDoor(Hero hero, DoorNode door)
	{
		StartCoroutine(DoExitDoor(hero, door));
	}

	private IEnumerator DoExitDoor(Hero hero, DoorNode door)
	{
		RoomNode oldRoom = CurrentRoom;
		RoomNode newRoom = door.Room;
		if (RoomLoadStarted != null)
		{
			RoomLoadStarted(oldRoom, newRoom);
		}

		if (oldRoom != null && oldRoom != newRoom)
		{
			yield return SceneManager.UnloadSceneAsync(oldRoom.SceneName);
		}
		if (!SceneManager.GetSceneByName(newRoom.SceneName).isLoaded)
		{
			yield return SceneManager.LoadSceneAsync(newRoom.SceneName, LoadSceneMode.Additive);
		}
		else
		{
			yield return null;
		}

		CurrentRoom = newRoom;
		hero.transform.position = door.Position;

		if (RoomLoadFinished != null)
		{
			RoomLoadFinished(oldRoom, newRoom);
		}
		if (DoorExitFinished != null)
		{
			DoorExitFinished();
		}
	}
}
}
