// Stand-in for UnityEngine's Input (no engine here): keys and touches that scene scripts and tests press, move and
// release; each change shows on the next stepped frame.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Only these keys exist here, numbered from 0 in order, so their int values differ from
	/// Unity's KeyCode values (Space, for example, is 27 here, not 32).
	/// </summary>
	public enum KeyCode
	{
		None,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Space,
		Return,
		Escape
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public int fingerId { get; internal set; }

		public Vector2 position { get; internal set; }

		public Vector2 deltaPosition { get; internal set; }

		/// <summary>Seconds since the touch last changed.</summary>
		public float deltaTime { get; internal set; }

		public TouchPhase phase { get; internal set; }
	}

	public static class Input
	{
		private static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		private static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		private static readonly List<KeyValuePair<KeyCode, bool>> keyChanges = new List<KeyValuePair<KeyCode, bool>>();
		private static readonly List<Touch> touches = new List<Touch>();
		private static readonly Dictionary<int, float> lastChange = new Dictionary<int, float>();
		/// <summary>Per finger, the queued positions; a null position ends the touch.</summary>
		private static readonly Dictionary<int, Queue<Vector2?>> touchChanges = new Dictionary<int, Queue<Vector2?>>();

		public static void PressKey(KeyCode key) { keyChanges.Add(new KeyValuePair<KeyCode, bool>(key, true)); }

		public static void ReleaseKey(KeyCode key) { keyChanges.Add(new KeyValuePair<KeyCode, bool>(key, false)); }

		public static void BeginTouch(int fingerId, Vector2 position) { Queue(fingerId, position); }

		public static void MoveTouch(int fingerId, Vector2 position) { Queue(fingerId, position); }

		public static void EndTouch(int fingerId) { Queue(fingerId, null); }

		private static void Queue(int fingerId, Vector2? position)
		{
			if (!touchChanges.ContainsKey(fingerId)) touchChanges[fingerId] = new Queue<Vector2?>();
			touchChanges[fingerId].Enqueue(position);
		}

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

		/// <summary>A key held, or a finger down: touches stand in for the mouse.</summary>
		public static bool anyKey { get { return held.Count > 0 || touches.Any(t => t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled); } }

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch(int index) { return touches[index]; }

		/// <summary>Applies the queued changes: at most one change per finger a frame.</summary>
		internal static void NextFrame()
		{
			down.Clear();
			foreach (KeyValuePair<KeyCode, bool> change in keyChanges)
			{
				if (change.Value && held.Add(change.Key)) down.Add(change.Key);
				else if (!change.Value) held.Remove(change.Key);
			}
			keyChanges.Clear();
			touches.RemoveAll(t => t.phase == TouchPhase.Ended);
			for (int i = 0; i < touches.Count; i++)
			{
				Touch touch = touches[i];
				touch.deltaPosition = Vector2.zero;
				touch.phase = TouchPhase.Stationary;
				if (touchChanges.TryGetValue(touch.fingerId, out Queue<Vector2?> queue) && queue.Count > 0)
				{
					Vector2? next = queue.Dequeue();
					touch.phase = next.HasValue ? TouchPhase.Moved : TouchPhase.Ended;
					touch.deltaPosition = next.HasValue ? next.Value - touch.position : Vector2.zero;
					touch.position = next ?? touch.position;
					touch.deltaTime = Time.time - lastChange[touch.fingerId];
					lastChange[touch.fingerId] = Time.time;
				}
				touches[i] = touch;
			}
			foreach (KeyValuePair<int, Queue<Vector2?>> change in touchChanges)
			{
				if (change.Value.Count > 0 && !touches.Any(t => t.fingerId == change.Key) && change.Value.Peek().HasValue)
				{
					touches.Add(new Touch { fingerId = change.Key, position = change.Value.Dequeue().Value, phase = TouchPhase.Began });
					lastChange[change.Key] = Time.time;
				}
			}
		}

		internal static void Clear()
		{
			held.Clear();
			down.Clear();
			keyChanges.Clear();
			touches.Clear();
			lastChange.Clear();
			touchChanges.Clear();
		}
	}
}
