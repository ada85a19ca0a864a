// Stand-in for the Unity engine (UnityEngine): its vector and rotation types, with the real
// arithmetic done by System.Numerics, and Random.Range. Only the members the scripts call.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float magnitude { get { return ToNumerics().Length(); } }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		internal N.Vector3 ToNumerics() { return new N.Vector3(x, y, z); }
		internal static Vector3 From(N.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }

		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	/// <summary>Unity's rotation order: roll about z first, then pitch about x, then yaw about y.</summary>
	public struct Quaternion
	{
		internal N.Quaternion q;

		public static Quaternion identity { get { return new Quaternion { q = N.Quaternion.Identity }; } }

		internal static Quaternion Euler(Vector3 degrees)
		{
			const float rad = MathF.PI / 180;
			return new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll(degrees.y * rad, degrees.x * rad, degrees.z * rad) };
		}

		internal Vector3 eulerAngles
		{
			get
			{
				Vector3 f = this * Vector3.forward, r = this * new Vector3(1, 0, 0), u = this * new Vector3(0, 1, 0);
				return new Vector3(Degrees(MathF.Asin(Math.Clamp(-f.y, -1, 1))), Degrees(MathF.Atan2(f.x, f.z)), Degrees(MathF.Atan2(r.y, u.y)));
			}
		}

		static float Degrees(float radians)
		{
			return (radians * 180 / MathF.PI + 360) % 360;
		}

		/// <summary>Faces along forward with the world's up as up; a zero vector gives identity.</summary>
		public static Quaternion LookRotation(Vector3 forward)
		{
			if (forward.magnitude == 0)
				return identity;
			return new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll(MathF.Atan2(forward.x, forward.z),
				MathF.Atan2(-forward.y, MathF.Sqrt(forward.x * forward.x + forward.z * forward.z)), 0) };
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			return new Quaternion { q = N.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0, 1)) };
		}

		public static Vector3 operator *(Quaternion rotation, Vector3 v)
		{
			return Vector3.From(N.Vector3.Transform(v.ToNumerics(), rotation.q));
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>Both ends included.</summary>
		public static float Range(float min, float max)
		{
			return min + (max - min) * random.Next(0x1000001) / 0x1000000;
		}
	}
}
