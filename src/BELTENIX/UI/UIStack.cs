/*
 * Manages overlay screens, each loaded as an additive scene and keyed by scene name. A
 * UIOverlayHandle tracks one scene's loading, visibility and pending unload, and gets its
 * UIOverlay through Assign once the scene has loaded. State set on a handle before then is applied
 * at that point. UIStack keeps one handle per name and a stack of pushed screens. Each change to
 * the stack ends with CleanScenes, which marks handles that nothing needs as unloaded.
 * UIStack.Update must run every frame so those marked overlays are destroyed and their scenes
 * unloaded once inactive.
 */
#pragma warning disable 1591
namespace BELTENIX.UI
{
	using System.Collections.Generic;
	using UnityEngine;
	using BELTENIX;
	using System;

	public class UIOverlayHandle
	{
		private object userData;

		/// <summary>
		/// Non-null only while a load is pending; Assign clears it.
		/// </summary>
		private AsyncOperation asyncOperation;

		private UIOverlay overlay;

		private bool shown;

		/// <summary>
		/// Set by Unload and cleared by Load and Show, so showing or reloading a screen cancels a
		/// pending unload.
		/// </summary>
		private bool unloaded;

		private string sceneName;

		private List<string> preloadScenes;

		private List<string> deferredPreloadScenes;

		/// <summary>
		/// Stays true until Assign copies the overlay's own setting.
		/// </summary>
		private bool keepAncestorPreloads = true;

		public Action<object> OnPoppedCallback { get; set; }

		public object UserData
		{
			get { return userData; }
			// Sent on to the overlay only when the reference changes, and only if the overlay is
			// already assigned. Otherwise Assign sends it later.
			set
			{
				if (userData != value)
				{
					userData = value;
					if (overlay != null) overlay.AssignUserData(userData);
				}
			}
		}

		public bool IsShown { get { return shown; } }

		public string SceneName { get { return sceneName; } }

		public List<string> PreloadScenes { get { return preloadScenes; } }

		public bool KeepAncestorPreloads { get { return keepAncestorPreloads; } }

		public List<string> DeferredPreloadScenes { get { return deferredPreloadScenes; } }

		public YieldInstruction Yield { get { return asyncOperation; } }

		/// <summary>
		/// Reports 1 once assigned, the load's progress while loading, and 0 before Load is called.
		/// </summary>
		public float Progress { get { return overlay != null ? 1 : (asyncOperation != null ? asyncOperation.progress : 0); } }

		public bool Loaded { get { return overlay != null; } }

		public void Init(string sceneName)
		{
			this.sceneName = sceneName;
		}

		/// <summary>
		/// Starts at most one additive load; a handle that is already loaded or loading is left as
		/// it is.
		/// </summary>
		public void Load()
		{
			unloaded = false;
			if (overlay == null && asyncOperation == null)
			{
				asyncOperation = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(sceneName, UnityEngine.SceneManagement.LoadSceneMode.Additive);
			}
		}

		public void Push()
		{
			if (overlay != null)
			{
				overlay.OnPushed();
			}
		}

		public void Pop()
		{
			if (overlay != null)
			{
				overlay.OnPopped();
			}
		}

		/// <summary>
		/// If the overlay is not loaded yet, this only starts loading. The shown flag makes Assign
		/// show the overlay when it arrives. Preload scenes are known only after Assign, so they
		/// are loaded on the loaded branch alone.
		/// </summary>
		public void Show()
        {
			unloaded = false;
			shown = true;
			if (overlay != null)
			{
				foreach (string preloadScene in preloadScenes)
				{
					BeltenixGame.Instance.UIStack.Load(preloadScene);
				}
				overlay.OnShow();
			}
			else
			{
				Load();
			}
		}

		public void Hide()
		{
			shown = false;
			if (overlay != null)
			{
				overlay.OnHide();
			}
		}

		public void Unload()
		{
			unloaded = true;
		}

		public void CleanUserData()
		{
			userData = null;
		}

		public void Update()
		{
			// An unloaded overlay is destroyed, and its scene unloaded, only once it is inactive in
			// the hierarchy. An active one waits for a later Update.
			if (unloaded && overlay != null && !overlay.gameObject.activeInHierarchy)
			{
				UnityEngine.Object.Destroy(overlay.gameObject);
				UnityEngine.SceneManagement.SceneManager.UnloadSceneAsync(sceneName);
				// Clearing the overlay lets a later Load start a fresh scene load for this handle.
				overlay = null;
			}
		}

		/// <summary>
		/// The overlay's settings and user data are copied before the stored state decides what
		/// happens. An overlay marked unloaded or not shown is deactivated. One marked shown is
		/// pushed and shown, in the same order PushInternal uses.
		/// </summary>
		public void Assign(UIOverlay uiOverlay)
		{
			overlay = uiOverlay;
			preloadScenes = uiOverlay.PreloadScenes;
			keepAncestorPreloads = uiOverlay.KeepAncestorPreloads;
			deferredPreloadScenes = uiOverlay.DeferredPreloadScenes;
			// Keeps the overlay alive when another scene is loaded in single mode.
			UnityEngine.Object.DontDestroyOnLoad(uiOverlay);
			asyncOperation = null;

			uiOverlay.AssignUserData(UserData);

			if (unloaded)
			{
				uiOverlay.gameObject.SetActive(false);
			}
			else if (shown)
			{
				Push();
				Show();
			}
			else
			{
				uiOverlay.gameObject.SetActive(false);
			}
		}
	}

	public class UIStack
	{
		/// <summary>
		/// The collection of active UIOverlayHandles.
		/// </summary>
		private Dictionary<string, UIOverlayHandle> loadedUIOverlays = new Dictionary<string, UIOverlayHandle>();
		/// <summary>
		/// The stack of UIOverlayHandles, representing overlay screens.
		/// </summary>
		private Stack<UIOverlayHandle> uiOverlayStack = new Stack<UIOverlayHandle>();

		public UIOverlayHandle Top
		{
			get
			{
				// Returns null when the stack is empty.
				return uiOverlayStack.Count > 0 ? uiOverlayStack.Peek() : null;
			}
		}

		public UIOverlayHandle Push(string sceneName, Action<object> poppedCallback = null, bool hidePrevious = true, object userData = null)
		{
			UIOverlayHandle uiOverlayHandle = Load(sceneName);
			return Push(uiOverlayHandle, poppedCallback, hidePrevious, userData);
		}

		public UIOverlayHandle Push(UIOverlayHandle handle, Action<object> poppedCallback = null, bool hidePrevious = true, object userData = null)
		{
			PushInternal(handle, poppedCallback, hidePrevious, userData);
			CleanScenes();

			return handle;
		}

		/// <summary>
		/// The screen below is hidden only when hidePrevious is true. Otherwise it stays visible
		/// under the new one. Any earlier popped callback on the handle is replaced.
		/// </summary>
		protected void PushInternal(UIOverlayHandle handle, Action<object> poppedCallback, bool hidePrevious, object userData)
		{
			if (uiOverlayStack.Count > 0 && hidePrevious)
			{
				uiOverlayStack.Peek().Hide();
			}

			handle.OnPoppedCallback = poppedCallback;
			handle.UserData = userData;

			uiOverlayStack.Push(handle);
			uiOverlayStack.Peek().Show();
			uiOverlayStack.Peek().Push();
		}

		public string Peek()
		{
			if (uiOverlayStack.Count > 0)
			{
				return uiOverlayStack.Peek().SceneName;
			}
			else
			{
				// Returns an empty string, not null, when the stack is empty.
				return string.Empty;
			}
		}

		public void Pop(object userData = null)
		{
			PopInternal(userData);
			CleanScenes();
		}

		/// <summary>
		/// On an empty stack nothing happens and no callback runs. Otherwise the popped handle is
		/// notified and hidden. Its callback gets userData once and is then removed, and its user
		/// data is cleared. The new top is shown again if it was hidden by the push.
		/// </summary>
		protected void PopInternal(object userData)
		{
			if (uiOverlayStack.Count == 0)
			{
				return;
			}

			UIOverlayHandle uiOverlayHandle = uiOverlayStack.Pop();
			uiOverlayHandle.Pop();
			uiOverlayHandle.Hide();

			if(uiOverlayHandle.OnPoppedCallback != null)
			{
				uiOverlayHandle.OnPoppedCallback(userData);
				uiOverlayHandle.OnPoppedCallback = null;
			}

			uiOverlayHandle.CleanUserData();

			// Show the UI screen below the popped screen.
			if(uiOverlayStack.Count > 0)
			{
				UIOverlayHandle top = uiOverlayStack.Peek();
				if (!top.IsShown)
				{
					top.Show();
				}
			}
		}

		/// <summary>
		/// Enumerates the stack from the top down. Every callback is invoked with null, and no
		/// lower screen is shown again before the stack is emptied.
		/// </summary>
		public void Clear()
		{
			foreach (UIOverlayHandle uiOverlayHandle in uiOverlayStack)
			{
				if (uiOverlayHandle.OnPoppedCallback != null)
				{
					uiOverlayHandle.OnPoppedCallback(null);
				}
				uiOverlayHandle.Pop();
				uiOverlayHandle.Hide();
			}
			uiOverlayStack.Clear();

			CleanScenes();
		}

		public void Replace(string sceneName, Action<object> poppedCallback = null, object userData = null)
		{
			Replace(Load(sceneName), poppedCallback, userData);
		}

		/// <summary>
		/// Pop and push happen before one CleanScenes, so a scene needed by both the old and new
		/// screen is never marked for unload. The same userData goes to the popped callback and to
		/// the new handle.
		/// </summary>
		public void Replace(UIOverlayHandle handle, Action<object> poppedCallback = null, object userData = null)
		{
			PopInternal(userData);
			PushInternal(handle, poppedCallback, true, userData);
			CleanScenes();
		}

		public void ReplaceAll(string sceneName)
		{
			ReplaceAll(Load(sceneName));
		}

		/// <summary>
		/// Clear's CleanScenes marks this handle unloaded too. Push then calls Show, which clears
		/// the flag in the same frame, before any Update could destroy the overlay.
		/// </summary>
		public void ReplaceAll(UIOverlayHandle handle)
		{
			Clear();
			Push(handle);
		}

		/// <summary>
		/// Reuses the one handle per scene name and calls Load on it each time.
		/// </summary>
		public UIOverlayHandle Load(string sceneName)
		{
			UIOverlayHandle handle;
			if (!loadedUIOverlays.TryGetValue(sceneName, out handle))
			{
				handle = new UIOverlayHandle();
				handle.Init(sceneName);
				loadedUIOverlays.Add(sceneName, handle);
			}
			handle.Load();

			return handle;
		}

		/// <summary>
		/// Scene names never passed to Load are ignored.
		/// </summary>
		public void Assign(string sceneName, UIOverlay overlay)
		{
			UIOverlayHandle handle;
			if(loadedUIOverlays.TryGetValue(sceneName, out handle))
			{
				handle.Assign(overlay);
			}
		}

		protected void CleanScenes()
		{
			// Walks the stack from the top down and keeps each screen's scene and its preload
			// scenes. After the first screen with KeepAncestorPreloads off, the walk stops.
			// Screens below it, and their preloads, are then marked unloaded even while still on
			// the stack. Deferred preloads are not kept here, so they are marked again at the next
			// clean unless another list names them.
			HashSet<string> scenesToBeUnloaded = new HashSet<string>(loadedUIOverlays.Keys);
			foreach (UIOverlayHandle uiOverlayHandle in uiOverlayStack)
			{
				scenesToBeUnloaded.Remove(uiOverlayHandle.SceneName);
				if (uiOverlayHandle.PreloadScenes != null)
				{
					scenesToBeUnloaded.ExceptWith(uiOverlayHandle.PreloadScenes);
				}
				if (!uiOverlayHandle.KeepAncestorPreloads)
				{
					break;
				}
			}

			foreach (string sceneName in scenesToBeUnloaded)
			{
				loadedUIOverlays[sceneName].Unload();
			}
		}

		public void Update()
		{
			foreach (UIOverlayHandle uiOverlayHandle in loadedUIOverlays.Values)
			{
				uiOverlayHandle.Update();
			}
		}

		/// <summary>
		/// Needs a non-empty stack whose top has been assigned; before Assign its deferred list is
		/// null.
		/// </summary>
		public void LoadDeferredPreloads()
		{
			foreach (string sceneName in uiOverlayStack.Peek().DeferredPreloadScenes)
			{
				Load(sceneName);
			}
		}
	}
}
#pragma warning restore 1591
