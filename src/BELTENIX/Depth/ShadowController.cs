using UnityEngine;

namespace BELTENIX.Depth
{
/// <summary>
/// Sits on the sprite above a shadow; ShadowHeight is the sprite's height over it, 0 when landed.
/// </summary>
public class ShadowController : MonoBehaviour
{
	public float ShadowHeight
	{
		get { return transform.localPosition.y; }
		set
		{
			Vector3 position = transform.localPosition;
			position.y = value;
			transform.localPosition = position;
		}
	}
}
}
