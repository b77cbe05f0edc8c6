// Stand-in for the Unity engine: its value types, maths, time and screen, with only the members
// that the game's scripts call. World units are screen pixels.
namespace UnityEngine {
	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public static class Mathf {
		public static int Min(int a, int b) { return System.Math.Min(a, b); }
		public static int FloorToInt(float f) { return (int)System.Math.Floor(f); }
	}

	public static class Random {
		private static System.Random random = new System.Random();

		// The upper bound is left out.
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Time {
		public static float time { get; internal set; }
	}

	public static class Screen {
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public class Camera {
		public static Camera main = new Camera();

		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}
}
