// Stand-in for Unity's input and screen (UnityEngine): touches, keys and the mouse hold what the host set
// for the next frame; a key press and a touch's phase last that one frame.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Screen
	{
		public static int height = 720;
	}

	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		static bool held, down, up;
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static int touchCount { get { return touches.Length; } }

		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }

		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }

		internal static bool dragging { get { return held || up; } }

		public static void PressKey(KeyCode key)
		{
			keys.Add(key);
		}

		/// <summary>The left button held or not, at a position.</summary>
		public static void SetMouse(bool pressed, Vector3 position)
		{
			mousePosition = position;
			down = pressed && !held;
			up = !pressed && held;
			held = pressed;
		}

		/// <summary>A finger's phase and position; a move reports how far it went since the last frame.</summary>
		public static void SetTouch(int fingerId, TouchPhase phase, Vector2 position)
		{
			var list = touches.ToList();
			int i = list.FindIndex(t => t.fingerId == fingerId);
			if (i < 0) { list.Add(new Touch { fingerId = fingerId, position = position }); i = list.Count - 1; }
			list[i] = new Touch { fingerId = fingerId, phase = phase, position = position, deltaPosition = position - list[i].position };
			touches = list.ToArray();
		}

		internal static void EndFrame()
		{
			keys.Clear();
			down = up = false;
			touches = touches.Where(t => t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)
				.Select(t => new Touch { fingerId = t.fingerId, position = t.position, phase = TouchPhase.Stationary }).ToArray();
		}

		internal static void Reset()
		{
			EndFrame();
			touches = new Touch[0];
			held = false;
		}
	}
}
