using BELTENIX;
using BELTENIX.UI;
using BELTENIX.UI.Comics;
using NodeCanvas.Framework;
using NodeCanvas.Variables;
using ParadoxNotion.Design;
using UnityEngine;
using UnityEngine.UI;

namespace NodeCanvas.BehaviourTrees
{
	/// <summary>
	/// Map minigame which returns success once the ScrollRect is at the right position, and the child Zoomable is at the right zoom level.
	/// </summary>
	[Category("BELTENIX - Comics")]
	[Description("Map minigame which returns success once the ScrollRect is at the right position, and the child Zoomable is at the right zoom level.")]
	[Name("MapGame")]
	public class MapGame : ConditionTask
	{
		#region Members

		public ScrollRect ScrollRect;
		public BBVector2 TargetScrollRectPosition = Vector2.zero;
		public BBFloat PositionTolerance = 10.0f;

		public BBFloat TargetZoomableZoom = 1.0f;
		public BBFloat ZoomTolerance = 0.025f;

		private RectTransform scrollRectContent;
		private Zoomable zoomable;

		public Text RunningText;
		public Text SuccessText;
		public Sprite SuccessBackground;

		#endregion Members

		#region Methods

		protected override string OnInit()
		{
			// Cache components
			this.scrollRectContent = this.ScrollRect.content;
			// Takes the first Zoomable found, inactive ones included; with none, the indexing
			// throws during init.
			this.zoomable = this.ScrollRect.GetComponentsInChildren<Zoomable>(true)[0];

			return base.OnInit();
		}

		protected override bool OnCheck()
		{
			// With the defaults, success needs the content within 10 units of the target and the
			// zoom within 0.025, and both comparisons are strict.
			Vector2 positionDifference = this.scrollRectContent.anchoredPosition - this.TargetScrollRectPosition.value;
			float zoomDifference = this.zoomable.CurrentZoom - this.TargetZoomableZoom.value;

			// Success, if both the position difference and zoom difference are less than their tolerance
			if (positionDifference.magnitude < this.PositionTolerance.value && Mathf.Abs(zoomDifference) < this.ZoomTolerance.value)
			{
				// Disabling scrolling and zooming freezes the map once it is solved, and the
				// success visuals replace the running text.
				this.ScrollRect.enabled = false;
				this.zoomable.enabled = false;
				this.zoomable.GetComponent<Image>().sprite = this.SuccessBackground;
				this.RunningText.gameObject.SetActive(false);
				this.SuccessText.gameObject.SetActive(true);
				return true;
			}

			return false;
		}

		#endregion Methods

	}
}
