using UnityEngine;

public static class GameUtil
{
	/// <summary>
	/// True while the transform's position is inside the main camera's view.
	/// </summary>
	public static bool IsSeenByMainCamera(Transform transform)
	{
		Vector3 viewport = Camera.main.WorldToViewportPoint(transform.position);
		return viewport.x >= 0f && viewport.x <= 1f && viewport.y >= 0f && viewport.y <= 1f;
	}
}
