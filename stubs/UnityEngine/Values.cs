// Stand-in for the Unity engine: its value types, immediate-mode GUI and static services, with only
// the members that the scripts, stubs/ and example/ call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    /// <summary>Only translation and scale: the GUI needs no rotation.</summary>
    public struct Matrix4x4
    {
        Vector3 translation, scale;

        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) => new Matrix4x4 { translation = pos, scale = s };

        internal Rect Apply(Rect r) =>
            new Rect(r.x * scale.x + translation.x, r.y * scale.y + translation.y, r.width * scale.x, r.height * scale.y);
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) => (this.x, this.y, this.width, this.height) = (x, y, width, height);

        public bool Contains(float px, float py) => px >= x && px < x + width && py >= y && py < y + height;

        public override string ToString() => $"({x}, {y}, {width}, {height})";
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) => (this.r, this.g, this.b, this.a) = (r, g, b, a);
    }

    public class GUIStyle
    {
        public string name;
    }

    /// <summary>Draws nothing: records each Box and Button in Engine.Drawn, and a Button takes the
    /// pending click when its screen rect holds it.</summary>
    public static class GUI
    {
        public static Matrix4x4 matrix;
        public static Color color;

        public static void Box(Rect position, string text, GUIStyle style = null) => Draw("Box", position, text, style);

        public static bool Button(Rect position, string text, GUIStyle style = null)
        {
            var onScreen = Draw("Button", position, text, style);
            if (Engine.click is not { } click || !onScreen.Contains(click.x, click.y)) return false;
            Engine.click = null;
            return true;
        }

        static Rect Draw(string kind, Rect position, string text, GUIStyle style)
        {
            var onScreen = matrix.Apply(position);
            Engine.Drawn.Add(new Drawn(kind, text == "" ? style?.name : text, onScreen, color.a));
            return onScreen;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Unity's Screen.width and Screen.height are read-only; here they can be set, and they
        /// start at 1280x800.
        /// </summary>
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 800;
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName => Engine.Scenes[loadedLevel].name;

        /// <summary>The scene is replaced at the end of the frame.</summary>
        public static void LoadLevel(int index) => Engine.pendingLevel = index;

        public static void LoadLevel(string name) => LoadLevel(Engine.Index(name));
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) => ints.GetValueOrDefault(key);

        public static void SetInt(string key, int value) => ints[key] = value;

        public static void Save() { }

        public static void DeleteAll() => ints.Clear();
    }

    public static class Time
    {
        public static float timeScale = 1f;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>The maximum is excluded.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
        public static int Max(int a, int b) => Math.Max(a, b);
    }
}
