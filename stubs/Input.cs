// Stand-in for the Unity engine: this frame's touches and keys, which the start in example/ types in.
namespace UnityEngine {
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		public static Touch[] touches { get; internal set; } = new Touch[0];
		internal static bool escape;

		public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Escape && escape; }
	}
}
