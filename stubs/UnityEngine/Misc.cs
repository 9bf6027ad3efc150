// Stand-in for the Unity engine: attributes, settings, input, and blank placeholder assets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type type;
        public RequireComponent(Type requiredComponent) { type = requiredComponent; }
    }

    public sealed class SerializeField : Attribute { }
    public sealed class HideInInspector : Attribute { }
    public sealed class DisallowMultipleComponent : Attribute { }
    public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        static string file;

        // Not in Unity: the file that keeps the values between runs, one key=value a line.
        public static string FilePath
        {
            get => file;
            set
            {
                file = value;
                if (!File.Exists(value)) return;
                values.Clear();
                foreach (var l in File.ReadAllLines(value))
                    if (l.IndexOf('=') is int i && i > 0) values[l[..i]] = int.Parse(l[(i + 1)..]);
            }
        }

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) ? v : defaultValue;
        /// <summary>
        /// The file is written at once in this stub, unlike Unity, which writes on Save or when the
        /// application quits.
        /// </summary>
        public static void SetInt(string key, int value) { values[key] = value; Save(); }
        public static void DeleteAll() { values.Clear(); Save(); }
        public static void Save() { if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value)); }
    }

    public static class Input
    {
        // Settable here (not in Unity): the host moves the pointer.
        public static Vector3 mousePosition { get; set; }
    }

    public enum CursorMode { Auto }

    public static class Cursor
    {
        /// <summary>
        /// Does nothing in this stub; Unity replaces the cursor with the texture.
        /// </summary>
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { }
    }

    public static class Application { public static int targetFrameRate { get; set; } = -1; }
    public static class QualitySettings { public static int vSyncCount { get; set; } }

    public class Camera : Behaviour { }
    public class AnimationCurve { }
    public class Texture : Object { }
    public class Texture2D : Texture { public Texture2D(int width, int height) { } }

    public class Sprite : Object
    {
        Sprite() { }
        /// <summary>
        /// Ignores all three arguments, unlike Unity, whose sprite keeps them.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite();
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
    }
}

namespace UnityEngine.Video
{
    public class VideoClip : Object { }

    public class VideoPlayer : Behaviour
    {
        public void Pause() { }
    }
}
