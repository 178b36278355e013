// Stand-in for Unity's engine: sound, input, logging and saved preferences, plus the UI text and
// the scene-management namespace that src/ names.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AudioSource : Component
    {
        // There is no sound device: playing only marks the source as playing.
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public static class Input
    {
        // True in the one frame after the host presses button 0.
        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && Engine.pressed;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue)
        {
            return ints.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }
    }
}

namespace UnityEngine.UI
{
    public sealed class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    // src/ only names this namespace; a namespace needs a type to exist.
    public static class SceneManager
    {
    }
}
