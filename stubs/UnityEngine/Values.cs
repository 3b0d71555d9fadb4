// Stand-in for Unity's value types: Vector3, Quaternion, Color, Color32 and Rect, with the operations
// that the scripts and the LeanTween stand-in use.
using System;

namespace UnityEngine {
	/// <summary>
	/// Prints each component unformatted, so 0.5 shows as 0.5; Unity's Vector3.ToString rounds each
	/// component to a fixed number of decimals.
	/// </summary>
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 one {
			get { return new Vector3 (1, 1, 1); }
		}
		public static Vector3 up {
			get { return new Vector3 (0, 1, 0); }
		}
		public float magnitude {
			get { return MathF.Sqrt (x * x + y * y + z * z); }
		}
		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}
		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}
		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}
		public override string ToString () {
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
		public static Quaternion identity {
			get { return new Quaternion (0, 0, 0, 1); }
		}
		/// <summary>
		/// A turn of angle degrees about axis.
		/// </summary>
		public static Quaternion AngleAxis (float angle, Vector3 axis) {
			float half = angle * MathF.PI / 360;
			Vector3 v = axis * (MathF.Sin (half) / axis.magnitude);
			return new Quaternion (v.x, v.y, v.z, MathF.Cos (half));
		}
		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
		public static Color white {
			get { return new Color (1, 1, 1, 1); }
		}
	}

	public struct Color32 {
		public byte r, g, b, a;

		public Color32 (byte r, byte g, byte b, byte a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
		public static implicit operator Color (Color32 c) {
			return new Color (c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}
}
