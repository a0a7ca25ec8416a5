// Stand-in for UnityEngine's camera, canvas, renderers, textures, fonts and animator (no engine here): they hold
// their values; nothing is drawn, and the orthographic camera maps screen and world linearly.
using System.Linq;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public int pixelWidth = 1280;
		public int pixelHeight = 720;
		public RenderTexture targetTexture;

		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera main { get { return Engine.LiveComponents<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.tag == "MainCamera"); } }

		public float aspect { get { return (float)pixelWidth / pixelHeight; } }

		private float UnitsPerPixel { get { return 2f * orthographicSize / pixelHeight; } }

		/// <summary>
		/// Draws nothing here, unlike Unity, which renders the camera's view into its target.
		/// </summary>
		public void Render() { }

		/// <summary>Screen pixels from the bottom-left; the screen point's z is the distance from the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (position.x - pixelWidth / 2f) * UnitsPerPixel, c.y + (position.y - pixelHeight / 2f) * UnitsPerPixel, c.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3((position.x - c.x) / UnitsPerPixel + pixelWidth / 2f, (position.y - c.y) / UnitsPerPixel + pixelHeight / 2f, position.z - c.z);
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 screen = WorldToScreenPoint(position);
			return new Vector3(screen.x / pixelWidth, screen.y / pixelHeight, screen.z);
		}
	}

	public enum RenderMode
	{
		ScreenSpaceOverlay,
		ScreenSpaceCamera,
		WorldSpace
	}

	[RequireComponent(typeof(RectTransform))]
	public sealed class Canvas : Behaviour
	{
		public RenderMode renderMode = RenderMode.ScreenSpaceOverlay;
	}

	public sealed class CanvasGroup : Behaviour
	{
		public float alpha = 1f;
	}

	public class Renderer : Behaviour
	{
		public int sortingOrder;
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public sealed class Sprite : Object
	{
		public Rect rect;
	}

	public sealed class ParticleSystem : Component { }

	public class Texture : Object
	{
		public int width { get; protected set; }

		public int height { get; protected set; }
	}

	public enum TextureFormat { ARGB32 }

	public enum RenderTextureFormat { ARGB32 }

	public sealed class Texture2D : Texture
	{
		public Texture2D(int width, int height, TextureFormat format, bool mipChain)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// Copies nothing here, unlike Unity, which reads pixels from the active render target into
		/// this texture.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY) { }
	}

	public sealed class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
		{
			this.width = width;
			this.height = height;
		}

		public static RenderTexture active { get; set; }
	}

	public sealed class Font : Object { }

	public enum FontStyle
	{
		Normal,
		Bold,
		Italic,
		BoldAndItalic
	}

	public sealed class TextGenerator
	{
		public int lineCount { get; internal set; }
	}

	public sealed class AnimationClip : Object
	{
		public float length;
	}

	public struct AnimatorStateInfo
	{
		private readonly string state;

		internal AnimatorStateInfo(string state, float length)
		{
			this.state = state;
			this.length = length;
		}

		public float length { get; }

		public bool IsName(string name) { return name == state; }
	}

	/// <summary>Its clips stand for its states, by name.</summary>
	public class Animator : Behaviour
	{
		public AnimationClip[] clips = new AnimationClip[0];
		public float speed = 1f;
		private string state;

		public void Play(string stateName)
		{
			if (!clips.Any(c => c.name == stateName)) Debug.LogWarning("Animator.GotoState: State could not be found");
			state = stateName;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			AnimationClip clip = clips.FirstOrDefault(c => c.name == state);
			return new AnimatorStateInfo(state, clip == null ? 0f : clip.length);
		}
	}
}
