// Stand-in for the Unity engine's value types (Vector2, Vector3, Quaternion, Rect, Color): only the
// members the game's scripts use, with Unity's implicit conversions between the two vectors.
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 up {
			get { return new Vector2 (0, 1); }
		}

		public static Vector2 operator - (Vector2 v)
		{
			return new Vector2 (-v.x, -v.y);
		}

		public static implicit operator Vector2 (Vector3 v)
		{
			return new Vector2 (v.x, v.y);
		}

		public static implicit operator Vector3 (Vector2 v)
		{
			return new Vector3 (v.x, v.y, 0);
		}

		public override string ToString ()
		{
			return "(" + Format.F (x) + ", " + Format.F (y) + ")";
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString ()
		{
			return "(" + Format.F (x) + ", " + Format.F (y) + ", " + Format.F (z) + ")";
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity {
			get { return new Quaternion (); }
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString ()
		{
			return "(x:" + Format.F (x) + ", y:" + Format.F (y) + ", width:" + Format.F (width) + ", height:" + Format.F (height) + ")";
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color gray {
			get { return new Color (0.5f, 0.5f, 0.5f, 1); }
		}

		public override string ToString ()
		{
			return "RGBA(" + Format.F (r) + ", " + Format.F (g) + ", " + Format.F (b) + ", " + Format.F (a) + ")";
		}
	}

	static class Format
	{
		internal static string F (float value)
		{
			return value.ToString ("0.####", CultureInfo.InvariantCulture);
		}
	}
}
