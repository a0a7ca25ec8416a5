// Stand-in for UnityEngine.SceneManagement (no engine here): scene builders registered by name stand in for scene
// assets; a load builds the scene on the next frame.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		internal Scene(string name) { this.name = name; }

		public string name { get; }

		public bool isLoaded { get { return SceneManager.loaded.Contains(name); } }
	}

	public enum LoadSceneMode
	{
		Single,
		Additive
	}

	public static class SceneManager
	{
		internal const string DontDestroyOnLoadScene = "DontDestroyOnLoad";
		private const string FirstScene = "Boot";
		private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		private static readonly List<(string name, LoadSceneMode mode, AsyncOperation operation)> pending = new List<(string, LoadSceneMode, AsyncOperation)>();
		private static string activeScene = FirstScene;
		private static string buildingScene;
		internal static readonly HashSet<string> loaded = new HashSet<string> { FirstScene };

		internal static string SceneForNewObjects { get { return buildingScene ?? activeScene; } }

		/// <summary>The builder creates the scene's objects, as loading its asset would.</summary>
		public static void RegisterScene(string name, Action build) { builders[name] = build; }

		public static Scene GetActiveScene() { return new Scene(activeScene); }

		/// <summary>
		/// Any name gives a scene here, even one never loaded, unlike Unity, which returns an
		/// invalid Scene when no loaded scene has that name.
		/// </summary>
		public static Scene GetSceneByName(string name) { return new Scene(name); }

		public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }

		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			if (!builders.ContainsKey(sceneName))
			{
				Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
				return null;
			}
			AsyncOperation operation = new AsyncOperation();
			pending.Add((sceneName, mode, operation));
			return operation;
		}

		/// <summary>The scene's objects are destroyed at the end of the frame.</summary>
		public static AsyncOperation UnloadSceneAsync(string sceneName)
		{
			foreach (GameObject root in Engine.Roots())
			{
				if (root.sceneName == sceneName) Object.Destroy(root);
			}
			loaded.Remove(sceneName);
			return new AsyncOperation { progress = 1f, isDone = true };
		}

		/// <summary>A single load first destroys everything outside DontDestroyOnLoad; the new objects wake after the build.</summary>
		internal static void BuildPending()
		{
			var loads = pending.ToArray();
			pending.Clear();
			foreach (var (name, mode, operation) in loads)
			{
				if (mode == LoadSceneMode.Single)
				{
					foreach (GameObject root in Engine.Roots())
					{
						if (root.sceneName != DontDestroyOnLoadScene) Engine.DestroyNow(root);
					}
					activeScene = name;
					loaded.Clear();
				}
				loaded.Add(name);
				buildingScene = name;
				Engine.deferredWake = new List<Component>();
				builders[name]();
				List<Component> built = Engine.deferredWake;
				Engine.deferredWake = null;
				buildingScene = null;
				foreach (Component c in built)
				{
					if (!c.destroyed && !c.awoken && c.owner.activeInHierarchy) Engine.Wake(c);
				}
				operation.progress = 1f;
				operation.isDone = true;
			}
		}

		internal static void Clear()
		{
			builders.Clear();
			pending.Clear();
			activeScene = FirstScene;
			buildingScene = null;
			loaded.Clear();
			loaded.Add(FirstScene);
		}
	}
}
