using UnityEngine;

namespace BELTENIX.Depth
{
/// <summary>
/// Sorts the sprite by the y of its anchor (lower is in front); with ChildrenFollow the child
/// sprites take the same order.
/// </summary>
public class DepthInfo : MonoBehaviour
{
	private const float ORDER_PER_UNIT = 100f;

	public Vector2 RelativeAnchor;
	public bool ChildrenFollow;

	private void Update()
	{
		int order = -Mathf.RoundToInt((transform.position.y + RelativeAnchor.y) * ORDER_PER_UNIT);
		foreach (SpriteRenderer sprite in ChildrenFollow ? GetComponentsInChildren<SpriteRenderer>() : GetComponents<SpriteRenderer>())
		{
			sprite.sortingOrder = order;
		}
	}
}
}
