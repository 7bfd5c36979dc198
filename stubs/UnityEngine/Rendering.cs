// Stand-in for the Unity engine's camera, screen, sprites, particles and audio. Nothing is drawn
// or heard: sprites and clips are blank placeholders, and the audio sources print what plays.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public float aspect => (float)Screen.width / Screen.height;

        /// <summary>The active camera tagged MainCamera.</summary>
        public static Camera main => FindObjectsOfType<Camera>(false).FirstOrDefault(c => c.gameObject.CompareTag("MainCamera"));
    }

    public static class Screen
    {
        public static int width => 1920;
        public static int height => 1080;
    }

    public class Renderer : Component
    {
        public virtual Bounds bounds => new Bounds();
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;

        public override Bounds bounds
        {
            get
            {
                var size = sprite.bounds.size;
                var scale = transform.localScale;
                return new Bounds { size = new Vector3(size.x * scale.x, size.y * scale.y, size.z * scale.z) };
            }
        }
    }

    /// <summary>A blank placeholder with a name and a size in world units.</summary>
    public class Sprite : Object
    {
        public readonly Bounds bounds;
        public readonly Texture2D texture = new Texture2D();

        public Sprite(string name, float width, float height)
        {
            this.name = name;
            bounds = new Bounds { size = new Vector3(width, height, 0) };
        }
    }

    public class Texture2D : Object
    {
        public FilterMode filterMode;
    }

    public enum FilterMode
    {
        Point
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;

        public void Play() => isPlaying = true;
    }

    /// <summary>A blank placeholder with a name.</summary>
    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("[audio] " + clip.name + (loop ? " (loop)" : ""));
        }

        public void Stop()
        {
            if (isPlaying)
                Console.WriteLine("[audio] " + clip.name.ToLowerInvariant() + " stopped");
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip) => Console.WriteLine("[audio] " + clip.name);
    }
}
