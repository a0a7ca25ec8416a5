// Stand-in for UnityEngine.UI and UnityEngine.Events (no engine here): UI components that hold their values, with
// a plain line-count estimate for Text, and a click event that code can invoke.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	[Serializable]
	public class UnityEvent
	{
		private readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) { listeners.Add(call); }

		public void RemoveListener(UnityAction call) { listeners.Remove(call); }

		public void Invoke()
		{
			foreach (UnityAction call in listeners.ToArray()) call();
		}
	}
}

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		[SerializeField] private string m_Text = string.Empty;
		public Font font;
		public FontStyle fontStyle;
		public int fontSize = 14;
		public int resizeTextMaxSize = 40;

		/// <summary>A null text is kept as empty, as in Unity.</summary>
		public string text
		{
			get { return m_Text; }
			set { m_Text = value ?? string.Empty; }
		}

		/// <summary>Lines as laid out in the rect's width, taking a character as half the font size wide.</summary>
		public TextGenerator cachedTextGenerator
		{
			get
			{
				float width = ((RectTransform)transform).rect.width;
				int lines = 0;
				foreach (string line in text.Split('\n'))
				{
					lines += width > 0f ? Math.Max(1, Mathf.CeilToInt(line.Length * fontSize * 0.5f / width)) : 1;
				}
				return new TextGenerator { lineCount = lines };
			}
		}
	}

	public class Image : Graphic
	{
		public Sprite sprite;

		public void SetNativeSize()
		{
			if (sprite != null) ((RectTransform)transform).rect = new Rect(-sprite.rect.width / 2f, -sprite.rect.height / 2f, sprite.rect.width, sprite.rect.height);
		}
	}

	public class Outline : MonoBehaviour
	{
		public Vector2 effectDistance = new Vector2(1f, -1f);
	}

	[RequireComponent(typeof(RectTransform))]
	public class ScrollRect : MonoBehaviour
	{
		public RectTransform content;
		public bool horizontal = true;
		public bool vertical = true;
		public float horizontalNormalizedPosition;
		public float verticalNormalizedPosition;
	}

	public class Slider : MonoBehaviour
	{
		public float value;
	}

	public class Button : MonoBehaviour
	{
		[Serializable]
		public class ButtonClickedEvent : Events.UnityEvent { }

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}
}
