// Stand-in for UnityEngine (Unity's engine API): Debug (to the console), Application, Screen, Input
// (an empty world: no keys, no touches), attributes, and other small engine types.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine("[Log] " + message); }
        public static void LogError(object message) { Console.WriteLine("[Error] " + message); }
        /// <summary>Prints the exception and keeps it in FrameLoop.errors.</summary>
        public static void LogException(Exception exception)
        {
            FrameLoop.errors.Add(exception);
            Console.WriteLine("[Exception] " + exception);
        }
    }

    public static class Application
    {
        /// <summary>Stand-in only: raised by Quit(); the host handles it.</summary>
        public static event Action onQuit;
        public static int targetFrameRate { get; set; } = -1;
        public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }
        public static void Quit() { onQuit?.Invoke(); }
    }

    public struct Resolution
    {
        public int width, height, refreshRate;
        public override string ToString() { return width + " x " + height + " @ " + refreshRate + "Hz"; }
    }
    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

    /// <summary>The screen: holds its values (1280x720 until set).</summary>
    public static class Screen
    {
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;
        public static bool fullScreen { get; set; }
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        public static Resolution currentResolution { get { return new Resolution { width = width, height = height, refreshRate = 60 }; } }
        public static Resolution[] resolutions { get { return new[] { currentResolution }; } }
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
    }

    /// <summary>Input of an empty world: no key is ever down; the mouse stays at zero.</summary>
    public static class Input
    {
        public static bool GetKey(KeyCode key) { return false; }
        public static Vector3 mousePosition { get { return Vector3.zero; } }
    }

    public enum KeyCode
    {
        Escape = 27,
        Alpha1 = 49, Alpha2, Alpha3,
        A = 97, B, D = 100, E, J = 106, M = 109, N, Q = 113, R, S, W = 119,
        Mouse0 = 323, Mouse1
    }

    public struct LayerMask
    {
        static readonly System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>
        { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        /// <summary>Layers are plain numbers: a name not yet seen gets the next free number.</summary>
        public static int NameToLayer(string layerName)
        {
            int i = names.IndexOf(layerName);
            if (i < 0) { if (names.Count >= 32) return -1; names.Add(layerName); i = names.Count - 1; }
            return i;
        }
    }

    public static class JsonUtility
    {
        static readonly System.Text.Json.JsonSerializerOptions options = new System.Text.Json.JsonSerializerOptions { IncludeFields = true };
        public static T FromJson<T>(string json) { return System.Text.Json.JsonSerializer.Deserialize<T>(json, options); }
    }

    // ---- attributes (the inspector's: they only mark) ----
    public sealed class HideInInspector : Attribute { }
    public sealed class SerializeField : Attribute { }
    public class PropertyAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : PropertyAttribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : PropertyAttribute { public TooltipAttribute(string tooltip) { } }
}
