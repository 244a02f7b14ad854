// Stand-in for Unity's rendering, sound, animation, GUI and physics components: plain state
// holders (nothing is drawn or heard), with the plain rigidbody and box trigger physics that
// Engine.cs steps.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum TextAlignment { Left, Center, Right }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum WrapMode { Default, Once, Loop, PingPong, ClampForever }
    public enum AnimationBlendMode { Blend, Additive }
    public enum AudioRolloffMode { Logarithmic, Linear, Custom }
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Texture : Object
    {
        public Texture() { }
        public Texture(string name) { this.name = name; }
    }
    public class Texture2D : Texture
    {
        public Texture2D(string name) : base(name) { }
    }
    public class Font : Object { }
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
        /// <summary>
        /// Any name gives a shader here, made once and then reused; Unity returns null for a shader
        /// it cannot find.
        /// </summary>
        public static Shader Find(string name) => shaders.TryGetValue(name, out var s) ? s : shaders[name] = new Shader { name = name };
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        public Vector2 mainTextureOffset;
        public Shader shader;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
        /// <summary>The mesh's size before scaling (host-set).</summary>
        public Vector3 size = Vector3.one;
        /// <summary>
        /// Unity takes the mesh's bounds together with the object's rotation. Here the box is size
        /// times scale around the position, and rotation is ignored.
        /// </summary>
        public Bounds bounds => new Bounds(transform.position, Abs(Vector3.Scale(size, transform.lossyScale)));
        internal static Vector3 Abs(Vector3 v) => new Vector3(System.Math.Abs(v.x), System.Math.Abs(v.y), System.Math.Abs(v.z));
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
    }

    public class GUIElement : Behaviour { }

    public class GUITexture : GUIElement
    {
        public Texture texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;
        /// <summary>Where it stands on screen, in pixels from the bottom left.</summary>
        public Rect screenRect
        {
            get
            {
                Vector3 p = transform.position, s = transform.lossyScale;
                float w = Screen.width, h = Screen.height;
                return new Rect(p.x * w - s.x * w / 2 + pixelInset.x, p.y * h - s.y * h / 2 + pixelInset.y, s.x * w + pixelInset.width, s.y * h + pixelInset.height);
            }
        }
    }

    public class GUIText : GUIElement
    {
        public string text = "";
        public Font font;
        public int fontSize;
        public TextAnchor anchor;
        public TextAlignment alignment;
        public FontStyle fontStyle;
        public Vector2 pixelOffset;
        public Color color = Color.white;
        public Material material = new Material();
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, playOnAwake;
        public float volume = 1, pitch = 1;
        public int priority = 128;
        public AudioRolloffMode rolloffMode;
        public bool isPlaying { get; private set; }
        /// <summary>The clips given to PlayOneShot, in order.</summary>
        public readonly List<AudioClip> oneShots = new List<AudioClip>();
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void Pause() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) => oneShots.Add(clip);
    }

    public class AnimationState
    {
        public string name;
        public float speed = 1, weight, normalizedTime;
        public int layer;
        public bool enabled;
        public AnimationBlendMode blendMode;
        public WrapMode wrapMode;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public string playing;
        public bool isPlaying => playing != null;
        /// <summary>
        /// An unknown name makes a new state here; Unity gives null for a clip the animation does
        /// not have.
        /// </summary>
        public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState { name = name };
        public bool Play() { playing = playing ?? "default"; return true; }
        /// <summary>
        /// Always returns true here, even for a name never added; Unity returns false when no clip
        /// has that name.
        /// </summary>
        public bool Play(string name) { playing = this[name].name; return true; }
        public void CrossFade(string name) => Play(name);
        public void Stop() => playing = null;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; } = true;
        public bool isPaused { get; private set; }
        public void Play(bool withChildren = true) { isPlaying = true; isPaused = false; }
        public void Pause(bool withChildren = true) { isPlaying = false; isPaused = true; }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float drag, mass = 1;
        public bool isKinematic;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            switch (mode)
            {
                // The velocity changes at once here, scaled by Time.deltaTime; Unity applies a
                // force during the next physics step using the fixed timestep.
                case ForceMode.Force: velocity += force * (Time.deltaTime / mass); break;
                case ForceMode.Acceleration: velocity += force * Time.deltaTime; break;
                case ForceMode.Impulse: velocity += force / mass; break;
                case ForceMode.VelocityChange: velocity += force; break;
            }
        }

        internal void Step(float dt)
        {
            if (isKinematic) return;
            transform.position += velocity * dt;
            velocity *= Mathf.Clamp01(1 - drag * dt);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true, isTrigger;
        public virtual Bounds bounds => new Bounds(transform.position, Renderer.Abs(transform.lossyScale));
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (var t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody>() is Rigidbody r) return r;
                return null;
            }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
        // World box from position and scale; rotation is ignored.
        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return new Bounds(transform.position + Vector3.Scale(s, center), Renderer.Abs(Vector3.Scale(s, size)));
            }
        }
    }
}
