// Stand-in for the Unity engine (UnityEngine): the value types and the maths that the scripts call,
// in plain form.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Equality here is the record's exact comparison of x, y and z, unlike Unity, whose == on
	/// Vector3 counts vectors a tiny distance apart as equal, so a position computed through
	/// rotations may need rounding before an exact comparison.
	/// </summary>
	public record struct Vector3(float x, float y, float z)
	{
		public Vector3(float x, float y) : this(x, y, 0f) { }

		public static Vector3 left => new Vector3(-1f, 0f, 0f);
		public static Vector3 down => new Vector3(0f, -1f, 0f);
		public static Vector3 forward => new Vector3(0f, 0f, 1f);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		internal static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

		/// <summary>t is clamped to [0, 1].</summary>
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);

		public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
	}

	/// <summary>
	/// As with Vector3, == compares the four numbers exactly, whereas Unity's == on Quaternion
	/// counts nearly matching rotations as equal.
	/// </summary>
	public record struct Quaternion(float x, float y, float z, float w)
	{
		public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

		/// <summary>Degrees, applied in the engine's order: about z, then x, then y.</summary>
		public static Quaternion Euler(float x, float y, float z) => AngleAxis(y, 0f, 1f, 0f) * AngleAxis(x, 1f, 0f, 0f) * AngleAxis(z, 0f, 0f, 1f);

		static Quaternion AngleAxis(float degrees, float ax, float ay, float az)
		{
			float half = degrees * MathF.PI / 360f, s = MathF.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, MathF.Cos(half));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
			a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2f;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	public record struct Color(float r, float g, float b, float a)
	{
		public static Color black => new Color(0f, 0f, 0f, 1f);
		public static Color white => new Color(1f, 1f, 1f, 1f);
		public static Color yellow => new Color(1f, 0.92156863f, 0.015686275f, 1f);
	}

	/// <summary>A GUI rectangle, y downwards from the top of the screen.</summary>
	public record struct Rect(float x, float y, float width, float height)
	{
		internal bool Contains(float px, float py) => px >= x && px < x + width && py >= y && py < y + height;
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;

		public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
		public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
		public static float InverseLerp(float a, float b, float value) => a != b ? Clamp01((value - a) / (b - a)) : 0f;
		public static float Round(float f) => MathF.Round(f);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>A float in [min, max].</summary>
		public static float RandomRange(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public enum KeyCode
	{
		Escape = 27
	}
}
