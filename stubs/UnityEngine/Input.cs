// Stand-in for the Unity engine (UnityEngine.Input, Touch, TouchPhase): the pointer and touches as the
// host sets them each frame (SetMouse, SetTouches); a button's press and release read true for the one
// frame in which they happened.
namespace UnityEngine
{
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
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static Vector3 mouse;
		static bool pressed, down, up;
		static Touch[] touchList = new Touch[0];

		public static Vector3 mousePosition
		{
			get { return mouse; }
		}

		public static int touchCount
		{
			get { return touchList.Length; }
		}

		public static Touch GetTouch(int index)
		{
			return touchList[index];
		}

		// Only the left button (0) is delivered.
		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && down;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && up;
		}

		// Called by the host: where the pointer is and whether the button is held this frame.
		public static void SetMouse(Vector3 position, bool isPressed)
		{
			mouse = position;
			if (isPressed && !pressed)
				down = true;
			if (!isPressed && pressed)
				up = true;
			pressed = isPressed;
		}

		public static void SetTouches(params Touch[] touches)
		{
			touchList = touches ?? new Touch[0];
		}

		internal static void EndFrame()
		{
			down = false;
			up = false;
		}

		internal static void Reset()
		{
			mouse = Vector3.zero;
			pressed = down = up = false;
			touchList = new Touch[0];
		}
	}
}
