// Stand-in for the engine's value types and maths: Vector3, Quaternion, Color, Mathf, Random, Time,
// Physics.
namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public static Quaternion identity { get { return new Quaternion { w = 1 }; } }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)System.Math.PI / 180;

		public static float Abs(float f) { return System.Math.Abs(f); }
		public static float Sin(float f) { return (float)System.Math.Sin(f); }
		public static float Cos(float f) { return (float)System.Math.Cos(f); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * System.Math.Clamp(t, 0, 1); }
	}

	public static class Random
	{
		private static System.Random _random = new System.Random();

		// The int form leaves out its max, the float form keeps it.
		public static int Range(int min, int max) { return _random.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)_random.NextDouble() * (max - min); }
	}

	public static class Time
	{
		/// <summary>
		/// Fixed at one sixtieth of a second, unlike Unity, which measures each frame.
		/// </summary>
		public static float deltaTime = 1.0f / 60;
		/// <summary>
		/// A settable field that Engine advances; in Unity it is read-only.
		/// </summary>
		public static float time;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
	}
}
