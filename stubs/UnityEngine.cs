// Stand-in for the Unity engine, which can't be had here: only the members that src/ calls, plus
// Engine, which the example uses to run a frame. It draws and plays nothing; it writes what it does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object { public string name; }
    public class MonoBehaviour : Object { internal bool started; }
    public class Texture : Object { }
    public class AudioClip : Object { }
    public class GUIStyle { }
    public record struct Color(float r, float g, float b);
    public class Material : Object { public Color color; }
    public class Renderer { public Material material = new Material(); }

    public class GameObject : Object
    {
        public bool active = true;
        public Renderer renderer = new Renderer();
        public GameObject(string name) { this.name = name; }

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            var script = new T();
            Engine.scripts.Add(script);
            Engine.Send(script, "Awake");
            return script;
        }
    }

    public class AudioSource : Object
    {
        public bool mute;
        public void PlayOneShot(AudioClip clip) { if (!mute) Console.WriteLine("play " + clip.name); }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class Screen
    {
        public static int width => 1280;
        public static int height => 720;
    }

    public static class GUI
    {
        public static void DrawTexture(Rect r, Texture texture) =>
            Console.WriteLine($"draw {texture.name} at ({r.x}, {r.y}, {r.width}, {r.height})");

        // True when this frame's click, in pixels from the top left, lies inside the rect.
        public static bool Button(Rect r, string text, GUIStyle style) =>
            Engine.click is var (x, y) && x >= r.x && x < r.x + r.width && y >= r.y && y < r.y + r.height;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.key == key;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static void LoadLevelAsync(int index) => Console.WriteLine("load level " + index);
    }

    // Unity's bridge to Java: creates the stand-in class of that full name and calls its methods by name.
    public class AndroidJavaObject
    {
        readonly object instance;
        public AndroidJavaObject(string className, params object[] args) =>
            instance = Activator.CreateInstance(typeof(AndroidJavaObject).Assembly.GetType(className, true), args);
        public void Call(string method, params object[] args) => Call<object>(method, args);
        public T Call<T>(string method, params object[] args) => (T)instance.GetType().GetMethod(method).Invoke(instance, args);
    }

    // Kept in a text file in the working folder, one key=value a line: read at first use, written at each SetInt.
    public static class PlayerPrefs
    {
        public const string Path = "PlayerPrefs.txt";
        internal static Dictionary<string, int> values;

        static Dictionary<string, int> Values => values ??= File.Exists(Path)
            ? File.ReadAllLines(Path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Values.GetValueOrDefault(key);

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            File.WriteAllLines(Path, Values.Select(p => p.Key + "=" + p.Value));
        }
    }

    // Not part of Unity: the engine's loop, driven by the example one frame at a time.
    public static class Engine
    {
        internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        internal static (float x, float y)? click;
        internal static KeyCode? key;

        internal static void Send(MonoBehaviour script, string message) =>
            script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);

        // Start once before a script's first Update, then Update, then OnGUI, with this frame's input.
        public static void RunFrame((float x, float y)? click = null, KeyCode? key = null)
        {
            Engine.click = click;
            Engine.key = key;
            foreach (var script in scripts.Where(s => !s.started).ToList()) { script.started = true; Send(script, "Start"); }
            foreach (var script in scripts.ToList()) Send(script, "Update");
            foreach (var script in scripts.ToList()) Send(script, "OnGUI");
            Engine.click = null;
            Engine.key = null;
        }

        // Empties the scene and forgets the prefs read, as a new start of the game would.
        public static void Reset()
        {
            scripts.Clear();
            PlayerPrefs.values = null;
        }
    }
}
