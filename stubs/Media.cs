// Stand-in for the Unity engine's animation, sound, sprites and UI (UnityEngine, UnityEngine.UI).
// Nothing is drawn or heard: an animator keeps its flags, a sound prints a line, a text keeps its string.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private readonly SortedDictionary<string, bool> bools = new SortedDictionary<string, bool>();

        /// <summary>The flags that are set, by name.</summary>
        public IEnumerable<string> flagsSet => bools.Where(b => b.Value).Select(b => b.Key).ToList();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;

        public void Play() => Console.WriteLine($"sound: {clip?.name} ({gameObject.name})");
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1f, 1f, 1f);
    }

    public class RectTransform
    {
        public Vector2 sizeDelta;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public RectTransform rectTransform { get; } = new RectTransform();
    }
}
