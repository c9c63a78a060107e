// Stand-in for the Unity engine: maths, time, random numbers, input, camera and physics, headless.
using System;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1, 1);
        public static Color clear => new Color(0, 0, 0, 0);
    }

    public static class Mathf
    {
        public static float SmoothStep(float from, float to, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            t = -2f * t * t * t + 3f * t * t;
            return to * t + from * (1f - t);
        }

        public static int RoundToInt(float f) => (int)Math.Round(f);
    }

    /// <summary>Fixed frames: deltaTime is the step, time the game time since the start.</summary>
    public static class Time
    {
        public static float deltaTime { get; internal set; } = 0.02f;
        public static float time { get; internal set; }
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) => random = new System.Random(seed);
        // The maximum is excluded.
        public static int Range(int min, int max) => random.Next(min, max);
        // The maximum is included.
        public static float Range(float min, float max) => min + (float)random.Next(0, 1000001) / 1000000f * (max - min);
    }

    public enum KeyCode { None = 0, Escape = 27, T = 116 }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>What the host released this frame: the mouse button at a screen point, or a key. No touches here.</summary>
    public static class Input
    {
        internal static bool mouseUp;
        internal static KeyCode keyUp;
        public static Vector3 mousePosition { get; internal set; }
        public static Touch[] touches => Array.Empty<Touch>();
        public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
        public static bool GetKeyUp(KeyCode key) => key != KeyCode.None && keyUp == key;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    /// <summary>Screen point (x, y) is world point (camera.x + x, camera.y + y); rays run along z.</summary>
    public class Camera : Behaviour
    {
        public float aspect = 16f / 9f;
        public static Camera main => Host.Live().OfType<Camera>().FirstOrDefault(c => c.enabled);
        public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3(transform.position.x + p.x, transform.position.y + p.y, transform.position.z);
        public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(p), new Vector3(0, 0, 1));
    }

    public class Collider : Behaviour
    {
    }

    /// <summary>A box of size centred on its object's position.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
        internal bool Holds(Vector2 p) => Physics.BoxHolds(transform, size, p);
    }

    public class Collider2D : Behaviour
    {
        public virtual bool OverlapPoint(Vector2 point) => false;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public override bool OverlapPoint(Vector2 p) => Physics.BoxHolds(transform, size, p);
    }

    public static class Physics
    {
        // A box of that size, centred on the object's position, holds the point's x, y.
        internal static bool BoxHolds(Transform t, Vector2 size, Vector2 p) => Math.Abs(p.x - t.position.x) <= size.x / 2 && Math.Abs(p.y - t.position.y) <= size.y / 2;

        /// <summary>Hits the nearest active object whose enabled BoxCollider holds the ray's x, y.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            BoxCollider box = Host.Live().OfType<BoxCollider>()
                .Where(b => b.enabled && b.transform.position.z >= ray.origin.z && b.Holds(ray.origin))
                .OrderBy(b => b.transform.position.z).FirstOrDefault();
            hitInfo = new RaycastHit { transform = box?.transform };
            return box != null;
        }
    }
}
