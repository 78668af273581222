// A plain stand-in for the Unity engine: time, input, saved values, logging, resources, scenes,
// sound (no audio device: each play is a line on standard output) and sprites (no renderer).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time => (float)Host.time;
        public static float deltaTime => fixedDeltaTime * timeScale;
        public static float timeScale = 1;
        public static float fixedDeltaTime => Host.Frame;
    }

    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), wasHeld = new HashSet<string>();

        public static float GetAxis(string axisName) { return axes.GetValueOrDefault(axisName); }
        public static float GetAxisRaw(string axisName) { return GetAxis(axisName); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key.ToString()); }
        public static bool GetButtonDown(string buttonName) { return down.Contains(buttonName); }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, float> _values = new Dictionary<string, float>();

        public static void SetFloat(string key, float value) { _values[key] = value; }
        public static float GetFloat(string key) { return _values.GetValueOrDefault(key); }
        public static void DeleteKey(string key) { _values.Remove(key); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawSphere(Vector3 center, float radius) { }
    }

    public static class Application
    {
        public static void Quit() { Host.Quitting = true; }
    }

    public static class Resources
    {
        // Looks in the Resources folder copied next to the build output.
        public static T Load<T>(string path) where T : Object, new()
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            bool found = Directory.Exists(folder) && Directory.GetFiles(folder, Path.GetFileName(path) + ".*").Length > 0;
            return found ? new T { name = path } : null;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;

        public void Play() { PlayOneShot(clip); }
        public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound: " + clip?.name); }
        public void PlayOneShot(AudioClip clip, float volumeScale) { PlayOneShot(clip); }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, int> _integers = new Dictionary<string, int>();

        public void SetInteger(string name, int value) { _integers[name] = value; }
        public int GetInteger(string name) { return _integers.GetValueOrDefault(name); }
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
        public bool flipX;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Takes effect at the end of the frame.
        public static void LoadScene(string sceneName) { Host.pendingScene = sceneName; }
    }
}

namespace Unity
{
    // Only makes the namespace that src/UIHome.cs imports exist.
    internal class Placeholder
    {
    }
}
