// Stand-in for the Unity engine's math types: Vector2, Vector3, Color, Mathf and Random, with the
// members the game's scripts call. Random draws from System.Random, seeded from the RANDOM_SEED
// setting when it is given so that runs repeat.
using System;

namespace UnityEngine {
    public struct Vector2 {
        public float x;
        public float y;

        public Vector2(float x, float y) {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero {
            get { return new Vector2(0, 0); }
        }

        public float sqrMagnitude {
            get { return x * x + y * y; }
        }

        public static float Distance(Vector2 a, Vector2 b) {
            return (float) Math.Sqrt((a - b).sqrMagnitude);
        }

        public static Vector2 operator -(Vector2 a, Vector2 b) {
            return new Vector2(a.x - b.x, a.y - b.y);
        }

        public static Vector2 operator *(Vector2 a, float d) {
            return new Vector2(a.x * d, a.y * d);
        }

        public static implicit operator Vector3(Vector2 v) {
            return new Vector3(v.x, v.y, 0);
        }

        public static implicit operator Vector2(Vector3 v) {
            return new Vector2(v.x, v.y);
        }

        public override string ToString() {
            return "(" + x + ", " + y + ")";
        }
    }

    public struct Vector3 {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public Vector3(float x, float y) : this(x, y, 0) {
        }

        public static Vector3 zero {
            get { return new Vector3(0, 0, 0); }
        }

        internal static Vector3 Scale(Vector3 a, Vector3 b) {
            return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b) {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public override string ToString() {
            return "(" + x + ", " + y + ", " + z + ")";
        }
    }

    /// <summary>
    /// Only the alpha is kept; nothing reads the other channels.
    /// </summary>
    public struct Color {
        public float a;

        public Color(float r, float g, float b, float a) {
            this.a = a;
        }
    }

    public static class Mathf {
        public static float Abs(float f) {
            return Math.Abs(f);
        }

        public static float Lerp(float a, float b, float t) {
            return a + (b - a) * Math.Clamp(t, 0f, 1f);
        }

        public static int RoundToInt(float f) {
            return (int) Math.Round(f);
        }
    }

    public static class Random {
        static System.Random source = Environment.GetEnvironmentVariable("RANDOM_SEED") is string seed
            ? new System.Random(int.Parse(seed)) : new System.Random();

        /// <summary>
        /// A float between min and max, both included.
        /// </summary>
        public static float Range(float min, float max) {
            return min + (max - min) * (float) source.NextDouble();
        }

        /// <summary>
        /// An int from min up to max, max left out.
        /// </summary>
        public static int Range(int min, int max) {
            return max <= min ? min : source.Next(min, max);
        }
    }
}
