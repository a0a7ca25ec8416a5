/*
 * Waits for a touch and tests it against a 2D collider. While running, it listens to the touch
 * controller's touch-began event, and each touch is mapped into TouchTarget's space and tested
 * with OverlapPoint. A hit succeeds. A miss fails only when FailOnMiss is set; otherwise the
 * action keeps waiting. OnStop and OnDestroy both remove the listener.
 */
using BELTENIX;
using BELTENIX.UI.Comics;
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using UnityEngine;

namespace NodeCanvas.Actions
{
	/// <summary>
	/// Input on the designated target.
	/// </summary>
	[Category("BELTENIX - Comics")]
	[Name("Input Target")]
	[Description("Returns success as soon as correct input is detected on the designated target or button.")]
	public class InputTarget : ActionTask
	{
		#region Members
		public Collider2D TouchTarget;

		public string KeyboardKey;
		public string GamepadKey;

		public bool FailOnMiss;

		public bool HideOnEnd;
		#endregion Members

		#region Properties
		protected override string info
		{
			// Minimum length is for reserving constant info space!
			get
			{
				return "Input Target" + (this.TouchTarget != null ? " - " + this.TouchTarget.name : string.Empty);
			}
		}
		#endregion Properties
		#region Methods

		protected override void OnExecute()
		{
			// Subscribed on each execute and paired with the removal in OnStop, so repeated runs
			// do not stack handlers.
			TouchController.Instance.OnTouchBegan += Touch;
		}

		protected override void OnStop()
		{
			UnregisterTouch();

			if (HideOnEnd)
			{
				// With HideOnEnd on, TouchTarget must be set; its GameObject is deactivated
				// whether the action ended in success or failure.
				TouchTarget.gameObject.SetActive(false);
			}
		}

		private void OnDestroy()
		{
			UnregisterTouch();
		}

		#endregion Methods

		// EVENTS

		#region Touch

		private void UnregisterTouch()
		{
			TouchController.Instance.OnTouchBegan -= Touch;
		}

		private void Touch(TouchInfo touchInfo)
		{
			// Check whether touch is in bounds of TouchTarget
			Vector2 touchPosition = TouchTarget.transform.TransformPoint(SceneUtil.PositionInSpace(touchInfo.PositionUnits, true, TouchTarget.transform));
			// SceneUtil places the touch's unit position relative to TouchTarget's transform, and
			// TransformPoint turns that into the world point OverlapPoint tests.
			if (TouchTarget.OverlapPoint(touchPosition))
			{
				EndAction(true);
			}
			else if (FailOnMiss)
			{
				// Without FailOnMiss a miss is ignored and the next touch is checked.
				EndAction(false);
			}
		}

		#endregion Touch

	}
}
