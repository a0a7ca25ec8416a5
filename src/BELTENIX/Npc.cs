#pragma warning disable 1591
namespace BELTENIX
{
	using UnityEngine;

	/// <summary>
	/// A non-fighting character; it faces by the sign of localScale.x.
	/// </summary>
	public class Npc : MonoBehaviour
	{
		public void SetFacingDirection(Vector2 direction)
		{
			if (direction.x != 0f)
			{
				Vector3 scale = transform.localScale;
				scale.x = Mathf.Abs(scale.x) * Mathf.Sign(direction.x);
				transform.localScale = scale;
			}
		}
	}
}
#pragma warning restore 1591
