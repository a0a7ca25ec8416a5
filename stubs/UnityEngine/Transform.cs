// Stand-in for UnityEngine's Transform and RectTransform (no engine here): translation and scale through the parent
// chain, rotation stored and composed; no layout pass.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		internal Transform parentTransform;

		public Vector3 localPosition { get; set; }

		public Vector3 localScale { get; set; } = Vector3.one;

		public Quaternion localRotation { get; set; } = Quaternion.identity;

		public Transform parent { get { return parentTransform; } set { SetParent(value, true); } }

		public Transform root { get { return parent == null ? this : parent.root; } }

		/// <summary>
		/// An index out of range throws ArgumentOutOfRangeException from the list here, where Unity
		/// throws a UnityException.
		/// </summary>
		public Transform GetChild(int index) { return children[index]; }

		public Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
			set { localPosition = parent == null ? value : parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }

		/// <summary>
		/// Only scale and translation are applied here. Unity's TransformPoint also rotates the
		/// point, so position and InverseTransformPoint ignore parent rotation in this stub.
		/// </summary>
		public Vector3 TransformPoint(Vector3 point) { return position + Vector3.Scale(lossyScale, point); }

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 scale = lossyScale;
			Vector3 d = point - position;
			return new Vector3(Divide(d.x, scale.x), Divide(d.y, scale.y), Divide(d.z, scale.z));
		}

		private static float Divide(float a, float b) { return b == 0f ? 0f : a / b; }

		public void SetParent(Transform newParent) { SetParent(newParent, true); }

		/// <summary>With worldPositionStays the world position, rotation and scale are kept, so the local values change.</summary>
		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			Vector3 worldScale = lossyScale;
			Engine.ChangeActivity(gameObject, () =>
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = newParent;
				if (newParent != null) newParent.children.Add(this);
			});
			if (worldPositionStays)
			{
				Vector3 parentScale = newParent == null ? Vector3.one : newParent.lossyScale;
				localScale = new Vector3(Divide(worldScale.x, parentScale.x), Divide(worldScale.y, parentScale.y), Divide(worldScale.z, parentScale.z));
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		/// <summary>Enumerates the direct children in order, over a copy so the loop may change them.</summary>
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}

	public sealed class RectTransform : Transform
	{
		public Rect rect { get; set; }

		public Vector2 offsetMin { get; set; }

		public Vector2 offsetMax { get; set; }

		public Vector2 anchoredPosition
		{
			get { return localPosition; }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
	}
}
