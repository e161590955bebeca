// A stand-in for the Unity engine: vectors, rotations, boxes and the math the scripts use.
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
		public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static Quaternion identity => N.Quaternion.Identity;
		static float Rad(float degrees) => degrees * MathF.PI / 180f;

		// Unity's order: z first, then x, then y.
		public static Quaternion Euler(float x, float y, float z) => N.Quaternion.CreateFromYawPitchRoll(Rad(y), Rad(x), Rad(z));
		public static Quaternion AngleAxis(float angle, Vector3 axis) => N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis), Rad(angle));
		public static Quaternion Inverse(Quaternion q) => N.Quaternion.Inverse(q);
		public static Quaternion operator *(Quaternion a, Quaternion b) => N.Quaternion.Multiply(a, b);
		public static Vector3 operator *(Quaternion q, Vector3 v) => N.Vector3.Transform(v, q);
		public static implicit operator N.Quaternion(Quaternion q) => new N.Quaternion(q.x, q.y, q.z, q.w);
		public static implicit operator Quaternion(N.Quaternion q) => new Quaternion { x = q.X, y = q.Y, z = q.Z, w = q.W };

		// The angles that Euler takes back to this rotation, each in 0..360.
		public Vector3 eulerAngles => new Vector3(
			Degrees(MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1f, 1f))),
			Degrees(MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
			Degrees(MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));
		/// <summary>
		/// Rounds to three decimals before wrapping into 0..360, which Unity's eulerAngles does not
		/// do, so a turn that should be whole comes out exact here.
		/// </summary>
		static float Degrees(float radians) => (MathF.Round(radians * 180f / MathF.PI, 3) % 360 + 360) % 360;
	}

	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);
		/// <summary>
		/// Math.Clamp throws when min is above max, unlike Unity's Mathf.Clamp, which does not
		/// check.
		/// </summary>
		public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
	}

	public struct Bounds
	{
		Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public bool Intersects(Bounds b) =>
			Math.Abs(center.x - b.center.x) <= (size.x + b.size.x) / 2 &&
			Math.Abs(center.y - b.center.y) <= (size.y + b.size.y) / 2 &&
			Math.Abs(center.z - b.center.z) <= (size.z + b.size.z) / 2;
	}
}
