// A plain stand-in for the Unity engine, written for this project; not the engine's code.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator + (Vector2 a, Vector2 b) => new Vector2 (a.x + b.x, a.y + b.y);
		public static Vector2 operator * (Vector2 a, float d) => new Vector2 (a.x * d, a.y * d);
		public static Vector2 operator * (float d, Vector2 a) => a * d;
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0);
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public Vector3 (float x, float y) : this (x, y, 0) {
		}

		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 forward => new Vector3 (0, 0, 1);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static Vector3 operator * (float d, Vector3 a) => a * d;

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 d = target - current;
			float distance = (float)Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
			if (distance <= maxDistanceDelta) {
				return target;
			}
			return current + d * (maxDistanceDelta / distance);
		}
	}

	// Holds Euler angles, which is all the scripts need of a rotation.
	public struct Quaternion {
		/// <summary>
		/// Unity's Quaternion keeps x, y, z and w and derives eulerAngles from them; this stub
		/// stores only the angles.
		/// </summary>
		public Vector3 eulerAngles;
		public static Quaternion identity => new Quaternion ();
	}

	public static class Mathf {
		public static float Sin (float f) => (float)Math.Sin (f);
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();

		public static int Range (int min, int max) => random.Next (min, max);
	}

	public static class Time {
		public static float time, deltaTime;
		/// <summary>
		/// Here this is just time, with no level loads; Unity counts from the latest scene load.
		/// </summary>
		public static float timeSinceLevelLoad => time;
	}

	public static class Application {
		public static int targetFrameRate = -1;
	}
}
