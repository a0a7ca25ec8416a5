using System;
using System.IO;
using System.Reflection;
using Microsoft.CodeAnalysis.CSharp.Scripting;
using Microsoft.CodeAnalysis.Scripting;
using NodeCanvas;
using NodeCanvas.BehaviourTrees;
using NodeCanvas.Framework;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh engine and its own save folder. Boot plays the game's first scene,
/// example/boot.csx, as the example runner does. The game's statics go back to their start values, as
/// in a new run of the program.
/// </summary>
public abstract class GameTest : IDisposable
{
	private static ScriptRunner<object> boot;

	protected GameTest()
	{
		Engine.Reset();
		foreach (Type type in typeof(BELTENIX.Gameplay).Assembly.GetTypes())
		{
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (!field.IsLiteral && !field.IsInitOnly && !type.ContainsGenericParameters) field.SetValue(null, null);
			}
		}
		Application.persistentDataPath = Directory.CreateTempSubdirectory("beltenix").FullName;
	}

	protected static void Boot()
	{
		if (boot == null)
		{
			string path = Path.Combine(AppContext.BaseDirectory, "boot.csx");
			boot = CSharpScript.Create(File.ReadAllText(path), Program.Options(path)).CreateDelegate();
		}
		boot().GetAwaiter().GetResult();
	}

	/// <summary>The leaf node that runs the task, on the task's object.</summary>
	protected static Node Leaf(Task task)
	{
		if (task is ActionTask action)
		{
			BTAction node = task.gameObject.AddComponent<BTAction>();
			node.action = action;
			return node;
		}
		BTCondition check = task.gameObject.AddComponent<BTCondition>();
		check.condition = (ConditionTask)task;
		return check;
	}

	public void Dispose()
	{
		Engine.Reset();
		Directory.Delete(Application.persistentDataPath, true);
	}
}
