using System;
using BELTENIX;
using BELTENIX.Items;
using BELTENIX.Quests;
using NodeCanvas;
using NodeCanvas.BehaviourTrees;
using NodeCanvas.Framework;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Helpers of the item, quest and world tests: tasks run as leaves of trees on their objects.
/// </summary>
public abstract class WorldTest : GameTest
{
	protected static ItemData Coin { get { return Resources.Load<Item>("Prefabs/Items/Money/Coin").Data; } }

	protected static ItemData Disc { get { return Resources.Load<Item>("Prefabs/Items/Collectibles/Collectible").Data; } }

	protected static T Add<T>(GameObject go) where T : Component
	{
		return go.AddComponent<T>();
	}

	protected static T Task<T>() where T : Task
	{
		return Add<T>(new GameObject(typeof(T).Name));
	}

	/// <summary>Ticks a new tree until the task ends or frames run out, then stops it.</summary>
	protected static Status Run(Task task, int frames = 1)
	{
		Node leaf = Leaf(task);
		BehaviourTree tree = Add<BehaviourTree>(task.gameObject);
		tree.root = leaf;
		do Engine.Step(); while (leaf.status == Status.Running && --frames > 0);
		tree.enabled = false;
		return leaf.status;
	}

	/// <summary>A trigger at x on the hero's line, with the component on it.</summary>
	protected static T Trigger<T>(string name, float x) where T : Component
	{
		GameObject go = new GameObject(name, typeof(Collider2D));
		go.GetComponent<Collider2D>().isTrigger = true;
		go.transform.position = new Vector3(x, 0, 0);
		return Add<T>(go);
	}

	protected static Quest NewQuest(string id)
	{
		GameObject go = new GameObject("Quest");
		go.SetActive(false);
		Quest quest = Add<Quest>(go);
		ItemData data = ScriptableObject.CreateInstance<ItemData>();
		data.ItemID.Value = id;
		quest.GetComponent<QuestItem>().Data = data;
		return quest;
	}

	protected static DoorNode Door(string scene, Vector3 position)
	{
		SceneManager.RegisterScene(scene, () => { });
		DoorNode door = ScriptableObject.CreateInstance<DoorNode>();
		door.Room = ScriptableObject.CreateInstance<RoomNode>();
		door.Room.SceneName = scene;
		door.Position = position;
		return door;
	}

	/// <summary>The hero walks until it arrives or until is true.</summary>
	protected static void Walk(Vector3 target, Func<bool> until = null)
	{
		bool arrived = false;
		Gameplay.Instance.Hero.MoveTo(target, () => arrived = true);
		for (int i = 0; i < 600 && !arrived && (until == null || !until()); i++)
		{
			Engine.Step();
		}
	}

	protected static void Press(KeyCode key)
	{
		Input.PressKey(key);
		Engine.Step();
		Input.ReleaseKey(key);
	}
}
