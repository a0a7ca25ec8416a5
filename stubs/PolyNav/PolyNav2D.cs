// Stand-in for the PolyNav2D navigation asset (not here): the walkable area is one polygon of world points.
using System.Collections.Generic;
using UnityEngine;

public class PolyNav2D : MonoBehaviour
{
	/// <summary>The corners of the walkable area, in order, in world space.</summary>
	public List<Vector2> points = new List<Vector2>();

	/// <summary>The live PolyNav2D of the scene.</summary>
	public static PolyNav2D current { get { return FindObjectOfType<PolyNav2D>(); } }

	/// <summary>Inside the polygon (even-odd rule).</summary>
	public bool PointIsValid(Vector2 point)
	{
		bool inside = false;
		for (int i = 0, j = points.Count - 1; i < points.Count; j = i++)
		{
			Vector2 a = points[i];
			Vector2 b = points[j];
			if ((a.y > point.y) != (b.y > point.y) && point.x < a.x + (point.y - a.y) * (b.x - a.x) / (b.y - a.y)) inside = !inside;
		}
		return inside;
	}

	/// <summary>The nearest point on the polygon's edges.</summary>
	public Vector2 GetCloserEdgePoint(Vector2 point)
	{
		Vector2 closest = point;
		float best = float.MaxValue;
		for (int i = 0, j = points.Count - 1; i < points.Count; j = i++)
		{
			Vector2 a = points[j];
			Vector2 edge = points[i] - a;
			float t = Mathf.Clamp01(Vector2.Dot(point - a, edge) / edge.sqrMagnitude);
			Vector2 onEdge = a + edge * t;
			if ((point - onEdge).sqrMagnitude < best)
			{
				best = (point - onEdge).sqrMagnitude;
				closest = onEdge;
			}
		}
		return closest;
	}
}
