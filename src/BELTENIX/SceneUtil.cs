/*
 * Scene and hierarchy helpers. They convert positions between screen-space overlay canvases and
 * world space, and flatten a transform tree. They find objects, adding those listed under
 * WorldCustomizer conditions to what FindObjectsOfType returns. They also render a camera or GUI
 * drawing into a Texture2D.
 */
#pragma warning disable 1591
namespace BELTENIX
{
	using System.Collections.Generic;
	using System.Linq;
	using BELTENIX.Quests;
	using UnityEngine;

	public static class SceneUtil
	{
		/// <summary>
		/// Walks up the parents to the nearest Canvas, so with nested canvases the closest one
		/// decides; with no canvas above it the answer is false.
		/// </summary>
		public static bool IsInOverlaySpace(Transform transform)
		{
			while(transform != null)
			{
				Canvas canvas = transform.GetComponent<Canvas>();
				if (canvas != null)
				{
					return canvas.renderMode == RenderMode.ScreenSpaceOverlay;
				}

				transform = transform.parent;
			}
			return false;
		}

		public static Vector3 PositionInSpace(this Transform position, Transform targetSpace)
		{
			return PositionInSpace(position.position, IsInOverlaySpace(position), targetSpace);
		}

		/// <summary>
		/// Overlay positions are screen pixels and others are world positions. When both spaces
		/// match, the point is only made local to the target, or returned unchanged if the target
		/// is null. A null target counts as non-overlay, so the screen-to-world branch at the end
		/// is only reached with a non-null target.
		/// </summary>
		public static Vector3 PositionInSpace(Vector3 position, bool overlaySpace, Transform targetSpace)
		{
			bool isCurrentSpaceOverlay = overlaySpace;
			bool isTargetSpaceOverlay = targetSpace == null ? false : IsInOverlaySpace(targetSpace);
			if (isCurrentSpaceOverlay == isTargetSpaceOverlay)
			{
				return targetSpace == null ? position : targetSpace.InverseTransformPoint(position);
			}
			else
			{
				if (isCurrentSpaceOverlay)
				{
					// ScreenToWorldPoint reads the point's z as the distance from Camera.main,
					// which must exist for either conversion.
					Vector3 pointInWorldSpace = Camera.main.ScreenToWorldPoint(position);
					return targetSpace == null ? pointInWorldSpace : targetSpace.InverseTransformPoint(pointInWorldSpace);
				}
				else
				{
					Vector3 pointInScreenSpace = Camera.main.WorldToScreenPoint(position);
					return targetSpace.InverseTransformPoint(pointInScreenSpace);
				}
			}
		}

		public static IEnumerable<Transform> GetFullHierarchy(Transform parent)
		{
			// Yields the parent first, then each child's subtree in child order. This is a
			// depth-first pre-order over the whole tree.
			IEnumerable<Transform> output = Enumerable.Repeat(parent, 1);
			
			foreach(Transform child in parent)
            {
				output = output.Concat(GetFullHierarchy(child));
            }

			return output;
		}

		/// <summary>
		/// Objects listed under WorldCustomizer conditions may be inactive, and FindObjectsOfType
		/// skips inactive objects, so both sources are merged. Union drops objects found by both.
		/// With no WorldCustomizer, only the FindObjectsOfType results are returned.
		/// </summary>
		public static T[] FindWorldCustomizerObjectsOfType<T>()
			where T : UnityEngine.Object
		{
			IEnumerable<T> interfacesFromConditionallyLoadedObjects;
			WorldCustomizer worldCustomizer = WorldCustomizer.Instance;
			if (worldCustomizer != null)
			{
				IEnumerable<Transform> conditionallyLoadedObjects =
					worldCustomizer.Channels
						.SelectMany(c => c.Conditions)
						.SelectMany(c => c.Objects)
						.Where(o => o != null)
						.SelectMany(go => GetFullHierarchy(go.transform));
				// A GameObject is not a component, so it is taken from each transform directly
				// instead of being searched among components.
				if (typeof(T) == typeof(GameObject))
				{
					interfacesFromConditionallyLoadedObjects = conditionallyLoadedObjects
						.Select(t => t.gameObject)
						.Cast<T>();
				}
				else
				{
					UnityEngine.Object[] components = conditionallyLoadedObjects
								.SelectMany(t => t.GetComponents<Component>())
								.Cast<UnityEngine.Object>()
								.ToArray();
					interfacesFromConditionallyLoadedObjects = components
						.OfType<T>();
				}
			}
			else
			{
				interfacesFromConditionallyLoadedObjects = Enumerable.Empty<T>();
			}

			return interfacesFromConditionallyLoadedObjects
				.Union(UnityEngine.Object.FindObjectsOfType<T>())
				.ToArray();
		}

		/// <summary>
		/// Interfaces cannot be passed to the Object-constrained search, so every component is
		/// fetched and then filtered by T.
		/// </summary>
		public static T[] FindWorldCustomizerInterfacesOfType<T>()
		{
			return FindWorldCustomizerObjectsOfType<Component>()
				.OfType<T>()
				.ToArray();
		}

		public static Texture2D RenderCameraToTexture(Camera camera, int height)
        {
			// Width follows the camera aspect. A height of 256 with aspect 1.5 gives 384, and
			// CeilToInt rounds any fraction up.
			camera.targetTexture = new RenderTexture(Mathf.CeilToInt(height * camera.aspect), height, 24, RenderTextureFormat.ARGB32);
			camera.Render();
			// ReadPixels copies from the active render texture, so the camera's target must be
			// made active first.
			RenderTexture.active = camera.targetTexture;
			Texture2D output = new Texture2D(camera.targetTexture.width, camera.targetTexture.height, TextureFormat.ARGB32, false);
			output.ReadPixels(new Rect(0, 0, camera.targetTexture.width, camera.targetTexture.height), 0, 0);
			RenderTexture.active = null;
			UnityEngine.Object.DestroyImmediate(camera.targetTexture);
			camera.targetTexture = null;
			return output;
		}

		public static Texture2D RenderGUIToTexture(System.Action guiFunction, int width, int height)
		{
			// guiFunction draws into this texture while it is active; the pixels are read back
			// before it is destroyed.
			RenderTexture renderTexture = new RenderTexture(width, height, 24, RenderTextureFormat.ARGB32);
			RenderTexture.active = renderTexture;
			guiFunction();
			Texture2D pic = new Texture2D(renderTexture.width, renderTexture.height, TextureFormat.ARGB32, false);
			pic.ReadPixels(new Rect(0, 0, renderTexture.width, renderTexture.height), 0, 0);
			RenderTexture.active = null;
			UnityEngine.Object.DestroyImmediate(renderTexture);
			return pic;
		}
	}
}
#pragma warning restore 1591
