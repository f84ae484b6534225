// Stand-in for the Unity engine, which does not run here: values, assets and the plain components
// that src/ calls. Nothing is drawn or played; each keeps the state the scripts set and read.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    }

    public struct Color
    {
        public float r, g, b, a;

        public static implicit operator Color(Color32 c) { return new Color { r = c.r / 255f, g = c.g / 255f, b = c.b / 255f, a = c.a / 255f }; }
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        /// <summary>
        /// Unity clamps each channel to 0..1 before scaling; this stub does not, so a channel
        /// outside that range gives no clamped byte.
        /// </summary>
        public static implicit operator Color32(Color c)
        {
            return new Color32((byte)System.Math.Round(c.r * 255f), (byte)System.Math.Round(c.g * 255f), (byte)System.Math.Round(c.b * 255f), (byte)System.Math.Round(c.a * 255f));
        }
    }

    public class Mesh : Object { }

    public class Sprite : Object { }

    public class TextAsset : Object
    {
        public string text;
    }

    public class Material : Object
    {
        internal Renderer owner;
        Dictionary<string, Color> colors = new Dictionary<string, Color>();
        Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();
        Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public Material(Material source)
        {
            name = source.name;
            colors = new Dictionary<string, Color>(source.colors);
            scales = new Dictionary<string, Vector2>(source.scales);
            offsets = new Dictionary<string, Vector2>(source.offsets);
        }

        internal Material() { }

        public void SetColor(string property, Color color) { colors[property] = color; }
        public Color GetColor(string property) { return colors[property]; }
        public void SetTextureScale(string property, Vector2 scale) { scales[property] = scale; }
        public void SetTextureOffset(string property, Vector2 offset) { offsets[property] = offset; }
        public Vector2 GetTextureOffset(string property) { return offsets[property]; }
    }

    public class Renderer : Component
    {
        Material shared;

        // As in Unity, reading material gives this renderer its own copy, so changing it leaves
        // every other renderer alone.
        public Material material
        {
            get
            {
                if (shared != null && shared.owner != this)
                    shared = new Material(shared) { owner = this };
                return shared;
            }
            set { shared = value; }
        }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class TextMesh : Component
    {
        public string text = string.Empty;
    }

    public class Animation : Component
    {
        string clip;
        bool playing;

        public bool Play(string animation)
        {
            clip = animation;
            playing = true;
            return true;
        }

        // Clips have no length here, so there is no time to wind back.
        public void Rewind(string animation) { }

        public void Stop() { playing = false; }

        public bool IsPlaying(string animation) { return playing && clip == animation; }
    }

    public class ParticleSystem : Component
    {
        /// <summary>
        /// Unity's particleCount is read-only and counts live particles, which die off; here it is
        /// a settable field that Emit only adds to.
        /// </summary>
        public int particleCount;

        public void Emit(int count) { particleCount += count; }
    }

    public class AudioSource : Component
    {
        // No sound device here.
        public void Play() { }
    }
}
