using System;
using System.Collections.Generic;
using System.IO;
using BELTENIX.UI;
using NodeCanvas;
using NodeCanvas.BehaviourTrees;
using NodeCanvas.Framework;
using UnityEngine;

/// <summary>
/// Core tests put a task under a one-leaf behaviour tree on an agent, as a graph would hold it.
/// </summary>
public abstract class CoreTest : GameTest
{
	/// <summary>Runs its child until it ends and keeps that result, so the tree does not start over.</summary>
	private class Once : BTDecorator
	{
		public Status Result;

		protected override Status OnExecute(Component agent, Blackboard blackboard)
		{
			if (Result < Status.Success) Result = decoratedConnection.Execute(agent, blackboard);
			return Status.Running;
		}
	}

	/// <summary>Overlay scenes built by name, the latest of each.</summary>
	protected readonly Dictionary<string, UIOverlay> Built = new Dictionary<string, UIOverlay>();

	protected static T Leaf<T>(GameObject agent = null) where T : Component
	{
		agent = agent ?? new GameObject("Agent");
		BehaviourTree tree = agent.AddComponent<BehaviourTree>();
		T task = agent.AddComponent<T>();
		tree.root = agent.AddComponent<Once>();
		tree.root.Connect(Leaf(task as Task));
		return task;
	}

	/// <summary>A decorator put above the task.</summary>
	protected static T Decorate<T>(Component task) where T : BTDecorator
	{
		Connection top = task.GetComponent<Once>().outConnections[0];
		T decorator = task.gameObject.AddComponent<T>();
		decorator.Connect(top.targetNode);
		top.targetNode = decorator;
		return decorator;
	}

	protected static Status Result(Component task)
	{
		return task.GetComponent<Once>().Result;
	}

	protected void Overlay(string name, Action<UIOverlay> setup = null)
	{
		UnityEngine.SceneManagement.SceneManager.RegisterScene(name, () =>
		{
			UIOverlay overlay = new GameObject(name).AddComponent<UIOverlay>();
			setup?.Invoke(overlay);
			Built[name] = overlay;
		});
	}

	/// <summary>What the action printed to the log.</summary>
	protected static string Logged(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return log.ToString();
	}
}
