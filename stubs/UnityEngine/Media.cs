// Stand-in for the Unity engine: sprites, sound, scenes and the UI pieces, all without output.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A blank, named placeholder.</summary>
    public class Sprite : Object { }

    /// <summary>A blank, named placeholder.</summary>
    public class AudioClip : Object { }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        internal bool seen;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scenes by name, each a function that builds its objects; play/ fills it.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string current { get; internal set; }
        internal static string next;

        /// <summary>The load happens at the frame's end.</summary>
        public static void LoadScene(string sceneName) => next = sceneName;
    }
}

namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        public float minValue, maxValue = 1;
        public readonly SliderEvent onValueChanged = new SliderEvent();
        float current;

        public float value
        {
            get => current;
            set
            {
                float v = Math.Clamp(value, minValue, maxValue);
                if (v == current) return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }

        public class SliderEvent
        {
            readonly List<Action<float>> listeners = new List<Action<float>>();
            public void AddListener(Action<float> call) => listeners.Add(call);
            internal void Invoke(float v) => listeners.ForEach(l => l(v));
        }
    }

    public class Image : Behaviour { }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        public string text;
    }
}
