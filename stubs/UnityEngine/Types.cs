// Stand-in for Unity's value types and small helpers (vectors, rotation, colour, rect, Mathf, Random).
namespace UnityEngine {

	public struct Vector2 {
		public float x;
		public float y;

		public static Vector2 zero { get { return new Vector2 (0, 0); } }

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public override string ToString () {
			return string.Format ("({0:F1}, {1:F1})", x, y);
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		/// <summary>
		/// Compares exactly, unlike Unity's Vector3 ==, which treats very close vectors as equal.
		/// </summary>
		public static bool operator == (Vector3 a, Vector3 b) {
			return a.x == b.x && a.y == b.y && a.z == b.z;
		}

		public static bool operator != (Vector3 a, Vector3 b) {
			return !(a == b);
		}

		public override bool Equals (object o) {
			return o is Vector3 v && v == this;
		}

		public override int GetHashCode () {
			return System.HashCode.Combine (x, y, z);
		}
	}

	/// <summary>
	/// Nothing is rendered, so no angle is kept.
	/// </summary>
	public struct Quaternion {
		public static Quaternion identity { get { return new Quaternion (); } }

		/// <summary>
		/// The angle is ignored and an empty value is returned, where Unity builds the rotation.
		/// </summary>
		public static Quaternion Euler (Vector3 euler) {
			return new Quaternion ();
		}
	}

	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;

		public static Color black { get { return new Color (0, 0, 0); } }
		public static Color white { get { return new Color (1, 1, 1); } }
		public static Color red { get { return new Color (1, 0, 0); } }
		public static Color green { get { return new Color (0, 1, 0); } }

		public Color (float r, float g, float b, float a = 1) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString () {
			return string.Format ("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	public struct Rect {
		public float width;
		public float height;

		public Rect (float width, float height) {
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf {
		public static float Min (float a, float b) {
			return a < b ? a : b;
		}

		public static float Max (float a, float b) {
			return a > b ? a : b;
		}
	}

	public static class Random {
		static System.Random random = new System.Random ();

		/// <summary>
		/// From min to max, max left out.
		/// </summary>
		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}
}
