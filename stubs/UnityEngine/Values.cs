// Stand-in for the game engine (not the engine itself): values, input, time and the screen.
using System;
using System.Collections.Generic;
using System.Globalization;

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

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            if (distance <= maxDistanceDelta)
            {
                return target;
            }
            return current + (target - current) * (maxDistanceDelta / distance);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
        }
    }

    // Kept as the angles it was made from: the scripts only hand it on.
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion Euler(Vector3 euler)
        {
            return new Quaternion { eulerAngles = euler };
        }
    }

    public static class Mathf
    {
        // Halves round to even.
        public static float Round(float f) { return MathF.Round(f); }

        public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
    }

    public static class Random
    {
        private static System.Random random = new System.Random();

        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    public static class Time
    {
        /// <summary>
        /// Each frame here lasts a fixed 0.02 seconds, while Unity's deltaTime is the measured
        /// length of the last frame.
        /// </summary>
        public static float deltaTime { get { return 0.02f; } }
    }

    // The host sets what is held, moved and clicked; the click and the mouse last one frame.
    public static class Input
    {
        public static HashSet<string> held = new HashSet<string>();
        public static float mouseX, mouseY;
        public static bool click;

        public static bool GetKey(string name) { return held.Contains(name); }

        /// <summary>
        /// Any name but Mouse X reads the vertical mouse value here, while Unity raises an error
        /// for an axis that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) { return axisName == "Mouse X" ? mouseX : mouseY; }

        public static bool GetMouseButtonDown(int button) { return button == 0 && click; }
    }

    public static class Screen
    {
        public static bool lockCursor;
    }

    public static class Application
    {
        public static bool quit;

        /// <summary>
        /// Quit only sets the flag that the host loop reads, while a Unity player closes instead.
        /// </summary>
        public static void Quit() { quit = true; }
    }

    public struct Color
    {
        public float r, g, b, a;

        public static Color yellow { get { return new Color { r = 1, g = 1, a = 1 }; } }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
    }

    // The labels drawn in a frame are kept for the host to show.
    public static class GUI
    {
        public static void Label(Rect position, string text, GUIStyle style)
        {
            if (!string.IsNullOrEmpty(text))
            {
                Engine.labels.Add(text);
            }
        }
    }
}
