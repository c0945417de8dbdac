// Stand-in for the engine's small services and components (Time, Debug, PlayerPrefs, Input, KeyCode,
// Animator, AudioSource, Renderer, Material, Gizmos, Application, AsyncOperation and the inspector
// attributes), written for this project from what src/ calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteKey(string key) => values.Remove(key);
        public static void DeleteAll() => values.Clear();
        public static void Save() { }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly HashSet<string> buttonsDown = new HashSet<string>();

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0f;
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static bool GetButtonDown(string buttonName) => buttonsDown.Contains(buttonName);

        // Host side: what the player's keys and buttons do.
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        public static void SetKey(KeyCode key, bool held)
        {
            if (held) keys.Add(key); else keys.Remove(key);
        }

        /// <summary>The button is down for the next frame only.</summary>
        public static void PressButton(string buttonName) => buttonsDown.Add(buttonName);
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
    }

    public class AudioSource : Component
    {
        public bool mute;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public class Material
    {
        public Color color;
    }

    public class Renderer : Component
    {
        Material own;

        /// <summary>This renderer's own material.</summary>
        public Material material => own ??= new Material();
    }

    /// <summary>Editor drawing: nothing to draw here.</summary>
    public static class Gizmos
    {
        public static Color color;

        public static void DrawWireCube(Vector3 center, Vector3 size) { }
    }

    public static class Application
    {
        /// <summary>The loop runs no more frames.</summary>
        public static void Quit()
        {
            Debug.Log("Application quit");
            Engine.quit = true;
        }

        /// <summary>Logs the address; nothing is opened here.</summary>
        public static void OpenURL(string url) => Debug.Log("Open URL " + url);
    }

    public class AsyncOperation
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public sealed class HideInInspector : Attribute { }

    public sealed class SerializeField : Attribute { }
}
