// Stand-in for UnityEngine.Input: the touch, mouse and key state that the host sets for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static bool touching;

		public static Vector3 mousePosition { get; private set; }
		public static Vector3 acceleration { get; set; }
		public static int touchCount { get { return touching ? 1 : 0; } }
		public static bool GetMouseButton(int button) { return touching && button == 0; }
		public static bool GetMouseButtonDown(int button) { return touching && button == 0; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKey(KeyCode key) { return keysDown.Contains(key); }

		/// <summary>Host: a touch (or left mouse press) at this screen position for the coming frame.</summary>
		public static void SetTouch(float x, float y)
		{
			touching = true;
			mousePosition = new Vector3(x, y, 0f);
		}
		/// <summary>Host: a key held for the coming frame.</summary>
		public static void SetKey(KeyCode key) { keysDown.Add(key); }
		/// <summary>Host: the frame is over; touches and keys are released.</summary>
		public static void Clear()
		{
			touching = false;
			keysDown.Clear();
		}
	}
}
