// A plain stand-in for the Unity engine's values and static services, written from the scripts'
// calls. The host sets Input; Application.Quit only sets a flag that the host reads.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        internal float magnitude => System.MathF.Sqrt(x * x + y * y);

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);

        public static float Distance(Vector2 a, Vector2 b) => (a - b).magnitude;

        /// <summary>A negative step moves away from the target.</summary>
        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
        {
            var d = target - current;
            float m = d.magnitude;
            return m <= maxDistanceDelta || m == 0 ? target : current + d * (maxDistanceDelta / m);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y) : this(x, y, 0) { }

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public Vector3 normalized
        {
            get
            {
                float m = System.MathF.Sqrt(x * x + y * y + z * z);
                return m > 1e-5f ? this * (1 / m) : new Vector3();
            }
        }

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
    }

    /// <summary>A 2D game's one rotation: the angle about z, in degrees.</summary>
    public struct Quaternion
    {
        public float angle;
        public static Quaternion identity => new Quaternion();
    }

    public static class Mathf
    {
        public const float Rad2Deg = 57.29578f;
        public static float Atan2(float y, float x) => System.MathF.Atan2(y, x);
        public static int Min(int a, int b) => System.Math.Min(a, b);
    }

    public static class Random
    {
        static System.Random random = new();
        public static void InitState(int seed) => random = new System.Random(seed);
        /// <summary>
        /// NextDouble never returns 1, so this stub never gives maxInclusive itself, while Unity's
        /// float Range can.
        /// </summary>
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
    }

    public static class Time
    {
        public static float deltaTime, fixedDeltaTime = 0.02f, timeScale = 1;
    }

    public enum KeyCode { Escape, LeftShift }

    /// <summary>Input as the host sets it: held axes, the mouse, and what was pressed for the next frame.</summary>
    public static class Input
    {
        public static float horizontal, vertical;
        public static Vector3 mousePosition;
        public static readonly HashSet<KeyCode> keysDown = new();
        public static readonly HashSet<int> buttonsDown = new();

        /// <summary>
        /// An axis name other than these two gives 0 in this stub, where Unity throws for an axis
        /// that is not set up.
        /// </summary>
        public static float GetAxisRaw(string axisName) => axisName == "Horizontal" ? horizontal : axisName == "Vertical" ? vertical : 0;
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static bool GetMouseButtonDown(int button) => buttonsDown.Contains(button);
    }

    public static class Screen
    {
        public const int width = 1280, height = 720;
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
    }

    public static class Application
    {
        public static bool quitRequested;
        /// <summary>
        /// Unity ends the running player on this call; this stub only sets the flag, which the
        /// host's loops read to stop.
        /// </summary>
        public static void Quit() => quitRequested = true;
    }
}
