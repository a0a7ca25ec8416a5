// Stand-in for the PolyNav2D navigation asset (not here): the walkable area is one polygon of world points, and a
// path across it runs straight or over its corners.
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

	/// <summary>
	/// Fills path with the points to walk through from start to end, end last: end alone when the
	/// straight way stays inside, else the shortest way over the corners. False when end is outside.
	/// A start outside, as on an edge, starts from the nearest edge point.
	/// </summary>
	public bool FindPath(Vector2 start, Vector2 end, List<Vector2> path)
	{
		path.Clear();
		if (!PointIsValid(end))
		{
			return false;
		}
		if (!PointIsValid(start))
		{
			start = GetCloserEdgePoint(start);
		}
		if (Visible(start, end))
		{
			path.Add(end);
			return true;
		}

		// Dijkstra over start (first), the corners and end (last).
		List<Vector2> nodes = new List<Vector2> { start };
		nodes.AddRange(points);
		nodes.Add(end);
		float[] cost = new float[nodes.Count];
		int[] previous = new int[nodes.Count];
		bool[] done = new bool[nodes.Count];
		for (int i = 1; i < nodes.Count; i++)
		{
			cost[i] = float.MaxValue;
		}
		int last = nodes.Count - 1;
		while (!done[last])
		{
			int current = -1;
			for (int i = 0; i < nodes.Count; i++)
			{
				if (!done[i] && cost[i] < float.MaxValue && (current < 0 || cost[i] < cost[current])) current = i;
			}
			if (current < 0)
			{
				return false;
			}
			done[current] = true;
			for (int i = 0; i < nodes.Count; i++)
			{
				float through = cost[current] + (nodes[i] - nodes[current]).magnitude;
				if (!done[i] && through < cost[i] && Visible(nodes[current], nodes[i]))
				{
					cost[i] = through;
					previous[i] = current;
				}
			}
		}
		for (int i = last; i != 0; i = previous[i])
		{
			path.Insert(0, nodes[i]);
		}
		return true;
	}

	/// <summary>
	/// The segment stays inside: it crosses no edge and its middle is inside or on an edge (which
	/// catches a segment that leaves through a concave corner).
	/// </summary>
	private bool Visible(Vector2 a, Vector2 b)
	{
		for (int i = 0, j = points.Count - 1; i < points.Count; j = i++)
		{
			if (Apart(a, b, points[j], points[i]) && Apart(points[j], points[i], a, b)) return false;
		}
		Vector2 middle = (a + b) / 2f;
		return PointIsValid(middle) || (GetCloserEdgePoint(middle) - middle).sqrMagnitude < 1e-6f;
	}

	/// <summary>p and q lie on opposite sides of the line through a and b, neither of them on it.</summary>
	private static bool Apart(Vector2 a, Vector2 b, Vector2 p, Vector2 q)
	{
		Vector2 along = (b - a).normalized;
		float sideP = along.x * (p.y - a.y) - along.y * (p.x - a.x);
		float sideQ = along.x * (q.y - a.y) - along.y * (q.x - a.x);
		return sideP * sideQ < 0f && Mathf.Abs(sideP) > 1e-4f && Mathf.Abs(sideQ) > 1e-4f;
	}
}
