using DG.Tweening;
using UnityEngine;

namespace BELTENIX.UI.Comics
{
	/// <summary>
	/// A comic element that slides out by HiddenOffset and back to where it was placed.
	/// </summary>
	public class ComicMovable : MonoBehaviour
	{
		public Vector3 HiddenOffset = new Vector3(0f, -1000f, 0f);
		public float Duration = 0.5f;

		private Vector3 shownPosition;

		private void Awake()
		{
			shownPosition = transform.localPosition;
		}

		public void Show()
		{
			transform.DOLocalMove(shownPosition, Duration);
		}

		public void Hide()
		{
			transform.DOLocalMove(shownPosition + HiddenOffset, Duration);
		}
	}
}
