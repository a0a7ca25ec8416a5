using BELTENIX;
using BELTENIX.UI.Comics;
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using UnityEngine;

namespace NodeCanvas.Conditions
{
	/// <summary>
	/// Check whether the collider contains the point.
	/// </summary>
	[Category("BELTENIX - Comics")]
	[Description("Returns success as soon as the specified collider contains the specified point.")]
	[Name("Contains Point")]
	public class ContainsPoint : ConditionTask
	{
		#region Members
		public Collider2D Collider;
		public Transform Point;
		#endregion Members
		#region Properties
		protected override string info
		{
			// Minimum length is for reserving constant info space!
			get
			{
				return "Contains Point";
			}
		}
		#endregion
		#region Methods
		protected override bool OnCheck()
		{
			// Translate the supplied point using the dimension of the given collider
			Vector2 pointInTargetDimension = Collider.transform.TransformPoint(SceneUtil.PositionInSpace(Point, Collider.transform));

			// OverlapPoint takes a world position, which TransformPoint produces from the point
			// expressed in the collider's local space.
			return this.Collider.OverlapPoint(pointInTargetDimension);
		}
		#endregion Methods
	}
}
