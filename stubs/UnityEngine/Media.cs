// Stand-in for the Unity engine: sound, animator values, sprites, canvases, cameras, the screen
// and text assets. No rendering: starting a sound writes a line to standard output (the speaker).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    /// <summary>A blank clip with a name and a length in seconds.</summary>
    public class AudioClip : Object
    {
        public float length { get; }

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public class AudioSource : Behaviour
    {
        float startTime;
        bool playing;

        public AudioClip clip;
        /// <summary>
        /// A plain field in this stub, so a volume outside 0 to 1 is kept and printed as given;
        /// Unity clamps volume to that range.
        /// </summary>
        public float volume = 1f;
        public float pitch = 1f;

        public bool isPlaying => playing && clip != null && Time.time - startTime < clip.length;

        public void Play()
        {
            if (clip != null)
            {
                playing = true;
                startTime = Time.time;
                Speaker(clip, volume);
            }
        }

        public void Stop()
        {
            playing = false;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
            if (clip != null)
            {
                Speaker(clip, volume * volumeScale);
            }
        }

        void Speaker(AudioClip sound, float level)
        {
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "sound {0} at volume {1:F2} ({2})", sound.name, level, name));
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();

        /// <summary>
        /// Any name is stored here, and an unset name reads back as 0. In Unity, only parameters
        /// defined in the animator controller exist, and setting any other name stores nothing.
        /// </summary>
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out float value) ? value : 0f;
        public void SetInteger(string name, int value) => integers[name] = value;
        public int GetInteger(string name) => integers.TryGetValue(name, out int value) ? value : 0;

        public override string ToString() => string.Join(", ", floats.Select(p => p.Key + "=" + p.Value.ToString(CultureInfo.InvariantCulture)).Concat(integers.Select(p => p.Key + "=" + p.Value)));
    }

    /// <summary>A blank picture with a name.</summary>
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public bool flipX;
    }

    public class Canvas : Behaviour
    {
    }

    public class Camera : Behaviour
    {
        /// <summary>The camera on the object tagged MainCamera.</summary>
        public static Camera main => Engine.Objects.Where(g => g.activeInHierarchy && g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public struct Resolution
    {
        public int width;
        public int height;

        public override string ToString() => width + " x " + height;
    }

    public static class Screen
    {
        public static bool fullScreen { get; set; } = true;
        public static Resolution currentResolution { get; private set; } = new Resolution { width = 1920, height = 1080 };

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            currentResolution = new Resolution { width = width, height = height };
            fullScreen = fullscreen;
        }
    }

    public class TextAsset : Object
    {
        public string text { get; }

        public TextAsset(string text)
        {
            this.text = text;
        }
    }
}
