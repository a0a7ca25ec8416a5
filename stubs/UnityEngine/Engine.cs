// Stand-in for the Unity engine's player loop (no engine here): the object registry, component messages, coroutines,
// deferred destroys, and the one call that steps frames, which scene scripts and tests use in place of the editor.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		private static readonly List<GameObject> gameObjects = new List<GameObject>();
		private static readonly List<Component> components = new List<Component>();
		private static readonly List<Object> toDestroy = new List<Object>();
		private static readonly List<KeyValuePair<float, Object>> timedDestroys = new List<KeyValuePair<float, Object>>();
		private static readonly List<Coroutine> coroutines = new List<Coroutine>();
		private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		/// <summary>Components made while a scene is built; they wake once the builder returns.</summary>
		internal static List<Component> deferredWake;

		/// <summary>Runs after Update and the coroutines in every frame; library replacements tick here.</summary>
		internal static event Action LateTick;

		/// <summary>Raised by Reset, so library replacements clear their static state.</summary>
		internal static event Action Resetting;

		/// <summary>Runs whole frames: input, scene loads, 2D physics, Start and Update, coroutines, late ticks, destroys.</summary>
		public static void Step(int frames = 1, float deltaTime = 1f / 60f)
		{
			for (int i = 0; i < frames; i++)
			{
				Time.deltaTime = deltaTime;
				Time.time += deltaTime;
				Time.frameCount++;
				Input.NextFrame();
				SceneManagement.SceneManager.BuildPending();
				// 2D physics advances once a frame, by the frame's deltaTime and before any Start.
				// Unity steps it zero or more times a frame at a fixed timestep. Neither
				// FixedUpdate nor LateUpdate is ever sent here, though Unity sends both.
				Physics2D.Simulate(deltaTime);
				Component[] current = components.ToArray();
				foreach (Component c in current)
				{
					if (Runs(c) && !c.started)
					{
						c.started = true;
						Send(c, "Start");
					}
				}
				foreach (Component c in current)
				{
					if (Runs(c) && c.started) Send(c, "Update");
				}
				// Coroutines run right after Update. A coroutine started during this frame's Start
				// or Update that yields null is in the list by now, so it is advanced again in
				// this same step. Unity would resume it only in the next frame.
				StepCoroutines();
				LateTick?.Invoke();
				foreach (var timed in timedDestroys.Where(t => t.Key <= Time.time).ToArray())
				{
					timedDestroys.Remove(timed);
					toDestroy.Add(timed.Value);
				}
				while (toDestroy.Count > 0)
				{
					Object obj = toDestroy[0];
					toDestroy.RemoveAt(0);
					DestroyNow(obj);
				}
			}
		}

		/// <summary>Destroys every object with its messages and clears the engine's and the libraries' state.</summary>
		public static void Reset()
		{
			foreach (GameObject go in Roots()) DestroyNow(go);
			gameObjects.Clear();
			components.Clear();
			toDestroy.Clear();
			timedDestroys.Clear();
			coroutines.Clear();
			Time.time = 0f;
			Time.deltaTime = 0f;
			Time.frameCount = 0;
			Input.Clear();
			Physics2D.Clear();
			SceneManagement.SceneManager.Clear();
			Resources.Clear();
			Debug.isDebugBuild = true;
			Resetting?.Invoke();
		}

		internal static GameObject[] Roots() { return gameObjects.Where(g => g.transform.parent == null).ToArray(); }

		private static bool Runs(Component c)
		{
			return !c.destroyed && c.awoken && c.owner.activeInHierarchy && (!(c is Behaviour b) || b.isEnabled);
		}

		internal static void Register(GameObject go)
		{
			if (!go.isAsset) gameObjects.Add(go);
		}

		internal static void Attach(GameObject go, Component component)
		{
			component.owner = go;
			go.components.Add(component);
			if (!go.isAsset) components.Add(component);
		}

		/// <summary>Adds what RequireComponent asks first, then wakes the new component if its object is active.</summary>
		internal static Component AddComponent(GameObject go, Type type)
		{
			foreach (RequireComponent require in type.GetCustomAttributes<RequireComponent>(true))
			{
				foreach (Type required in require.types)
				{
					if (required == typeof(RectTransform) && !(go.transform is RectTransform)) ReplaceTransform(go);
					else if (required != null && !go.components.Any(required.IsInstanceOfType)) AddComponent(go, required);
				}
			}
			if (type == typeof(RectTransform))
			{
				if (!(go.transform is RectTransform)) ReplaceTransform(go);
				return go.transform;
			}
			// DisallowMultipleComponent is not checked, so a second component of such a type is
			// still added. Unity refuses to add it.
			Component component = (Component)Activator.CreateInstance(type, true);
			Attach(go, component);
			if (deferredWake != null) deferredWake.Add(component);
			else if (go.activeInHierarchy && !go.isAsset) Wake(component);
			return component;
		}

		private static void ReplaceTransform(GameObject go)
		{
			Transform old = go.transform;
			RectTransform rect = new RectTransform { localPosition = old.localPosition, localScale = old.localScale, localRotation = old.localRotation };
			rect.owner = go;
			go.components[0] = rect;
			int index = components.IndexOf(old);
			if (index >= 0) components[index] = rect;
			Transform parent = old.parent;
			foreach (Transform child in old) child.SetParent(rect, false);
			if (parent != null)
			{
				parent.children[parent.children.IndexOf(old)] = rect;
				rect.parentTransform = parent;
			}
		}

		internal static void Wake(Component c)
		{
			if (!c.awoken)
			{
				c.awoken = true;
				Send(c, "Awake");
			}
			if (!c.destroyed && (!(c is Behaviour b) || b.isEnabled)) Send(c, "OnEnable");
		}

		/// <summary>Applies a change that may switch objects on or off, then sends Awake/OnEnable or OnDisable to them.</summary>
		internal static void ChangeActivity(GameObject root, Action change)
		{
			GameObject[] all = root.Hierarchy(true).ToArray();
			bool[] before = all.Select(go => go.activeInHierarchy).ToArray();
			change();
			for (int i = 0; i < all.Length; i++)
			{
				bool now = all[i].activeInHierarchy;
				if (now == before[i] || all[i].isAsset) continue;
				foreach (Component c in all[i].components.ToArray())
				{
					if (now && (c.awoken || deferredWake == null)) Wake(c);
					else if (c.awoken && (!(c is Behaviour b) || b.isEnabled)) Send(c, "OnDisable");
				}
			}
		}

		/// <summary>Calls a message method found by name at any access level, logging what it throws as the engine does.</summary>
		internal static void Send(Component c, string message, params object[] args)
		{
			string key = c.GetType().FullName + "." + message + "/" + args.Length;
			if (!methods.TryGetValue(key, out MethodInfo method))
			{
				for (Type t = c.GetType(); t != null && method == null; t = t.BaseType)
				{
					method = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
				}
				methods[key] = method;
			}
			if (method == null) return;
			try
			{
				method.Invoke(c, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
		}

		internal static IEnumerable<T> FindLive<T>() where T : class
		{
			IEnumerable<Object> all = typeof(T) == typeof(GameObject) ? gameObjects : components.Cast<Object>();
			return all.Where(o => !o.destroyed && (o as GameObject ?? ((Component)o).owner).activeInHierarchy).OfType<T>();
		}

		internal static IEnumerable<T> LiveComponents<T>() where T : Component
		{
			return components.OfType<T>().Where(c => !c.destroyed && c.owner.activeInHierarchy);
		}

		internal static void Destroy(Object obj, float t)
		{
			if (ReferenceEquals(obj, null)) return;
			if (t > 0f) timedDestroys.Add(new KeyValuePair<float, Object>(Time.time + t, obj));
			else toDestroy.Add(obj);
		}

		/// <summary>Children first; OnDisable then OnDestroy go only to components that were awake.</summary>
		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform) DestroyNow(child.gameObject);
				bool wasActive = go.activeInHierarchy;
				foreach (Component c in go.components.Skip(1).ToArray()) Unload(c, wasActive);
				go.transform.destroyed = true;
				components.Remove(go.transform);
				go.destroyed = true;
				gameObjects.Remove(go);
				Transform parent = go.transform.parent;
				if (parent != null) parent.children.Remove(go.transform);
			}
			else if (obj is Component component && !(obj is Transform))
			{
				Unload(component, component.owner.activeInHierarchy);
				component.owner.components.Remove(component);
			}
			else
			{
				// A Transform passed here lands in this branch and is only marked destroyed. Unity
				// does not allow a Transform to be destroyed and logs an error instead.
				obj.destroyed = true;
			}
		}

		private static void Unload(Component c, bool wasActive)
		{
			if (c.awoken && wasActive && (!(c is Behaviour b) || b.isEnabled)) Send(c, "OnDisable");
			if (c.awoken) Send(c, "OnDestroy");
			c.destroyed = true;
			components.Remove(c);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = owner };
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				coroutine.done = true;
				return coroutine;
			}
			coroutine.routines.Push(routine);
			Advance(coroutine);
			if (!coroutine.done) coroutines.Add(coroutine);
			return coroutine;
		}

		/// <summary>Runs to the next yield; a yielded IEnumerator runs nested and the outer one waits for it.</summary>
		private static void Advance(Coroutine coroutine)
		{
			coroutine.waitingOn = null;
			while (coroutine.routines.Count > 0)
			{
				IEnumerator top = coroutine.routines.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogError(e);
					break;
				}
				if (!more)
				{
					coroutine.routines.Pop();
					continue;
				}
				if (top.Current is IEnumerator nested)
				{
					coroutine.routines.Push(nested);
					continue;
				}
				coroutine.waitingOn = top.Current;
				if (top.Current is WaitForSeconds wait) wait.resumeAt = Time.time + wait.seconds;
				return;
			}
			coroutine.done = true;
		}

		private static void StepCoroutines()
		{
			foreach (Coroutine coroutine in coroutines.ToArray())
			{
				if (coroutine.owner.destroyed || !coroutine.owner.gameObject.activeInHierarchy)
				{
					coroutine.done = true;
				}
				else if (Ready(coroutine.waitingOn))
				{
					Advance(coroutine);
				}
				if (coroutine.done) coroutines.Remove(coroutine);
			}
		}

		private static bool Ready(object waitingOn)
		{
			switch (waitingOn)
			{
				case AsyncOperation operation: return operation.isDone;
				case Coroutine other: return other.done;
				case WaitForSeconds wait: return Time.time >= wait.resumeAt;
				default: return true;
			}
		}
	}
}
