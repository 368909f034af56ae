// Stand-in of the Unity 5 engine (not Unity's code): values, time, input events and the platform.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y) { this.x = x; this.y = y; z = 0; }
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        // As in Unity, vectors closer than 1e-5 are equal.
        public static bool operator ==(Vector3 a, Vector3 b) { return Sqr(a - b) < 9.99999944E-11f; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public override bool Equals(object other) { return other is Vector3 && (Vector3)other == this; }
        public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2); }
        public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }

        static float Sqr(Vector3 v) { return v.x * v.x + v.y * v.y + v.z * v.z; }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 d = target - current;
            float length = (float)Math.Sqrt(Sqr(d));
            if (length <= maxDistanceDelta || length == 0f) return target;
            float k = maxDistanceDelta / length;
            return new Vector3(current.x + d.x * k, current.y + d.y * k, current.z + d.z * k);
        }
    }

    public struct Quaternion
    {
        internal Vector3 euler;
        internal static Quaternion identity { get { return new Quaternion(); } }
        /// <summary>
        /// This keeps the angles as given, while Unity turns them into a rotation of four
        /// components, so localRotation here only stores them.
        /// </summary>
        public static Quaternion Euler(Vector3 euler) { return new Quaternion { euler = euler }; }
    }

    public struct Rect
    {
        internal float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
        public static Color red { get { return new Color(1, 0, 0); } }
        public static Color green { get { return new Color(0, 1, 0); } }
        public static Color white { get { return new Color(1, 1, 1); } }
    }

    public enum PrimitiveType { Cube = 3 }

    public sealed class Random
    {
        internal static System.Random rng = new System.Random();
        /// <summary>An int from min (inclusive) to max (exclusive); min when max is not above it.</summary>
        public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
        public static float value { get { return (float)rng.NextDouble(); } }
    }

    public sealed class Time
    {
        public static float time { get { return Engine.time; } }
        public static float deltaTime { get { return Engine.step; } }
    }

    public sealed class Debug
    {
        public static void Log(object message) { Engine.log(message == null ? "Null" : message.ToString()); }
    }

    public sealed class Screen
    {
        public static int sleepTimeout { get; set; }
    }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public sealed class SystemInfo
    {
        /// <summary>
        /// This is built from the machine name here, while on a device Unity gives an identifier of
        /// the hardware.
        /// </summary>
        public static string deviceUniqueIdentifier { get { return "device-" + Environment.MachineName; } }
    }

    public enum RuntimePlatform { Android = 11 }

    public sealed class Application
    {
        /// <summary>The game's platform: purchases go to the billing stand-in.</summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static void LoadLevel(string name) { Engine.RequestScene(name, null); }
        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            var operation = new AsyncOperation();
            Engine.RequestScene(levelName, operation);
            return operation;
        }
        public static void Quit() { Engine.quit = true; }
    }

    // Unity's key numbers: Windows.OnGUI compares them.
    public enum KeyCode
    {
        Backspace = 8, Return = 13, Escape = 27,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Menu = 319,
        JoystickButton0 = 330, JoystickButton1 = 331, Joystick1Button0 = 350, Joystick2Button0 = 370
    }

    public enum EventType { keyDown = 4, keyUp = 5 }

    public sealed class Event
    {
        readonly EventType eventType;
        readonly KeyCode key;
        internal Event(EventType type, KeyCode key) { eventType = type; this.key = key; }
        public static Event current { get; internal set; }
        /// <summary>
        /// This is always true, as every event here is a key event, while in Unity it is false for
        /// mouse and other events.
        /// </summary>
        public bool isKey { get { return true; } }
        public EventType type { get { return eventType; } }
        public KeyCode keyCode { get { return key; } }
    }
}
