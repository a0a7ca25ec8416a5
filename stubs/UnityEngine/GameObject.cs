// Stand-in for UnityEngine's GameObject (no engine here): components, activity, tags, layers and scenes.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal string sceneName;
		internal bool isAsset;
		private bool active = true;

		/// <summary>
		/// Any string is accepted here, unlike Unity, which throws when a tag that is not defined
		/// is set.
		/// </summary>
		public string tag = "Untagged";
		/// <summary>
		/// Any int is kept here, unlike Unity, which logs an error for a layer outside 0..31 and
		/// does not set it.
		/// </summary>
		public int layer;

		public GameObject() : this("New Game Object") { }

		/// <summary>A RectTransform among the types replaces the Transform, as for UI objects.</summary>
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			sceneName = SceneManager.SceneForNewObjects;
			isAsset = Resources.loadingAsset;
			Engine.Register(this);
			Engine.Attach(this, components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
			foreach (Type type in components)
			{
				if (type != typeof(RectTransform) && type != typeof(Transform)) AddComponent(type);
			}
		}

		public Transform transform { get { return (Transform)components[0]; } }

		public GameObject gameObject { get { return this; } }

		public Scene scene { get { return new Scene(transform.root.gameObject.sceneName); } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			Engine.ChangeActivity(this, () => active = value);
		}

		internal void SetActiveSilently(bool value) { active = value; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type) { return Engine.AddComponent(this, type); }

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

		public T GetComponentInChildren<T>(bool includeInactive = false) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }

		/// <summary>Depth first, this object first; inactive objects are skipped unless asked for.</summary>
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return Hierarchy(includeInactive).SelectMany(go => go.components.OfType<T>()).ToArray();
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T found = t.gameObject.activeInHierarchy ? t.gameObject.GetComponent<T>() : default(T);
				if (found != null) return found;
			}
			return default(T);
		}

		internal IEnumerable<GameObject> Hierarchy(bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) yield break;
			yield return this;
			foreach (Transform child in transform)
			{
				foreach (GameObject go in child.gameObject.Hierarchy(includeInactive)) yield return go;
			}
		}

		/// <summary>Calls the named method on every component that has it, as the engine's messages do.</summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component component in components.ToArray()) Engine.Send(component, methodName, value);
		}

		public static GameObject Find(string name)
		{
			return Engine.FindLive<GameObject>().FirstOrDefault(go => go.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that is not defined gives an empty array here, unlike Unity, which throws.
			return Engine.FindLive<GameObject>().Where(go => go.tag == tag).ToArray();
		}
	}
}
