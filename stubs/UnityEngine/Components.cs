// Engine stand-in (not the engine): cameras, textures, renderers, animation, physics and audio.
// Nothing is drawn, simulated or heard: these components hold the state the scripts set and read.
// Image files are read for their real size; a screenshot is written as a blank PNG of the screen's
// size; a WAV clip has its real length; collisions are delivered by the host.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        /// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
        public static Camera main => Engine.Live().Where(g => g.activeInHierarchy && g.tag == "MainCamera")
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        float Focal => Screen.height / 2f / (float)Math.Tan(fieldOfView * Math.PI / 360f);

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float z = Math.Abs(v.z) < 1e-5f ? 1e-5f : v.z;
            return new Vector3(Screen.width / 2f + v.x / z * Focal, Screen.height / 2f + v.y / z * Focal, v.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            var v = new Vector3((s.x - Screen.width / 2f) / Focal * s.z, (s.y - Screen.height / 2f) / Focal * s.z, s.z);
            return transform.position + transform.rotation * v;
        }

        public Ray ScreenPointToRay(Vector3 s) => new Ray(transform.position, ScreenToWorldPoint(new Vector3(s.x, s.y, 1f)) - transform.position);
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera { get; set; }
        public int sortingOrder { get; set; }
    }

    public static class RectTransformUtility
    {
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint) => cam == null ? (Vector2)worldPoint : (Vector2)cam.WorldToScreenPoint(worldPoint);

        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = cam == null ? new Vector3(screenPoint.x, screenPoint.y, rect.position.z)
                : cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, cam.WorldToScreenPoint(rect.position).z));
            // This always returns true here, while Unity returns false when the screen ray does
            // not meet the rectangle's plane.
            return true;
        }
    }

    public enum TextureFormat { ARGB32, RGBA32, RGB24 }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        /// <summary>
        /// Format and mipChain are ignored here, while Unity creates the texture in the given
        /// format, with mipmaps when mipChain is true.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height) { }
    }

    public class RenderTexture : Texture
    {
        /// <summary>
        /// Depth is ignored here, while Unity gives the render texture a depth buffer with that
        /// many bits.
        /// </summary>
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
        public RenderTexture(RenderTexture textureToCopy) : this(textureToCopy.width, textureToCopy.height, 0) { }
    }

    public static class ImageConversion
    {
        /// <summary>Takes the real size of PNG, JPEG, GIF or BMP bytes; anything else fails.</summary>
        public static bool LoadImage(Texture2D tex, byte[] data)
        {
            // GIF and BMP also pass here, but Unity can load only PNG and JPEG.
            var size = ImageSize(data);
            // Pixels are never loaded here, and a failed load leaves the size as it was. Unity
            // reads the pixels and, on failure, replaces the texture with a small placeholder
            // image.
            if (size == null) return false;
            tex.width = size.Value.w;
            tex.height = size.Value.h;
            return true;
        }

        internal static (int w, int h)? ImageSize(byte[] d)
        {
            if (d == null || d.Length < 24) return null;
            int Be(int i, int n) { int v = 0; for (int k = 0; k < n; k++) v = v << 8 | d[i + k]; return v; }
            if (d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G') return (Be(16, 4), Be(20, 4));
            if (d[0] == 'G' && d[1] == 'I' && d[2] == 'F') return (d[6] | d[7] << 8, d[8] | d[9] << 8);
            if (d[0] == 'B' && d[1] == 'M') return (BitConverter.ToInt32(d, 18), Math.Abs(BitConverter.ToInt32(d, 22)));
            if (d[0] == 0xFF && d[1] == 0xD8)
            {
                for (int i = 2; i + 9 < d.Length;)
                {
                    if (d[i] != 0xFF) { i++; continue; }
                    int marker = d[i + 1];
                    if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                        return (Be(i + 7, 2), Be(i + 5, 2));
                    i += 2 + Be(i + 2, 2);
                }
            }
            return null;
        }

        /// <summary>A PNG of the given size, all black: the renderer is not rebuilt.</summary>
        internal static byte[] BlankPng(int width, int height)
        {
            var raw = new byte[(width * 3 + 1) * height];
            using var ms = new MemoryStream();
            void Chunk(string type, byte[] body)
            {
                var head = System.Text.Encoding.ASCII.GetBytes(type);
                ms.Write(BigEndian(body.Length));
                ms.Write(head);
                ms.Write(body);
                ms.Write(BigEndian((int)Crc(head.Concat(body))));
            }
            ms.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A });
            Chunk("IHDR", BigEndian(width).Concat(BigEndian(height)).Concat(new byte[] { 8, 2, 0, 0, 0 }).ToArray());
            using (var z = new MemoryStream())
            {
                using (var zs = new ZLibStream(z, CompressionLevel.Fastest, true)) zs.Write(raw);
                Chunk("IDAT", z.ToArray());
            }
            Chunk("IEND", new byte[0]);
            return ms.ToArray();
        }

        static byte[] BigEndian(int v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };

        static uint Crc(IEnumerable<byte> data)
        {
            uint c = 0xFFFFFFFF;
            foreach (var b in data)
            {
                c ^= b;
                for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
            }
            return ~c;
        }
    }

    public static class ScreenCapture
    {
        /// <summary>Writes the shot at the end of the frame, as the engine does.</summary>
        public static void CaptureScreenshot(string filename)
        {
            int w = Screen.width, h = Screen.height;
            Engine.endOfFrame.Add(() => File.WriteAllBytes(filename, ImageConversion.BlankPng(w, h)));
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        /// <summary>
        /// The pivot is ignored here, while Unity keeps it as the sprite's pivot.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect, name = texture?.name ?? "" };
    }

    public class Material : Object
    {
        public Material() { }
        public Material(Material source) { color = source.color; mainTexture = source.mainTexture; name = source.name; }
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }
    }

    public class Font : Object { }
    public class Mesh : Object { }

    public class Renderer : Component, ICloneFixup
    {
        Material materialValue = new Material();
        public bool enabled { get; set; } = true;
        /// <summary>Each renderer works on its own copy of its material, as the engine's instance does.</summary>
        public Material material { get => materialValue; set => materialValue = value; }
        void ICloneFixup.AfterClone(Dictionary<Object, Object> map) => materialValue = new Material(materialValue);
    }

    public class MeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer { }
    public class TrailRenderer : Renderer { public float time { get; set; } = 5f; }

    /// <summary>
    /// Holds its parameters. An animation's events are given by the scene: when a bool turns to
    /// the given value, the event runs once the clip's time has passed.
    /// </summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly List<(string name, bool value, float delay, Action action)> events = new List<(string, bool, float, Action)>();

        public void SetBool(string name, bool value)
        {
            bool changed = GetBool(name) != value;
            bools[name] = value;
            if (!changed) return;
            foreach (var e in events.Where(e => e.name == name && e.value == value).ToList())
            {
                float at = Time.time + e.delay;
                void Run() { if (Time.time >= at - 1e-5f) e.action(); else Engine.nextFrame.Add(Run); }
                Engine.nextFrame.Add(Run);
            }
        }

        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;

        /// <summary>Scene data: an animation event for the state that the bool enters.</summary>
        public void AddEvent(string name, bool value, float delay, Action action) => events.Add((name, value, delay, action));
    }

    public class Animation : Behaviour
    {
        public string lastPlayed { get; private set; }
        /// <summary>
        /// This always returns true here, while Unity returns false when the object has no
        /// animation of that name.
        /// </summary>
        public bool Play(string animation) { lastPlayed = animation; return true; }
    }

    public class ParticleSystem : Component
    {
        public float duration { get; set; } = 1f;
        public bool isPlaying { get; private set; }
        public int playCount { get; private set; }
        public void Play() { isPlaying = true; playCount++; }
    }

    public class Cloth : Component { public bool enabled { get; set; } = true; }

    // ---- physics: state only ----

    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public float mass { get; set; } = 1f;
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }

        public void AddForce(Vector3 force) => AddForce(force, ForceMode.Force);
        public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) => AddForce(new Vector3(x, y, z), mode);
        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (isKinematic) return;
            // The velocity changes at once here, while Unity applies an added force on the next
            // physics step.
            switch (mode)
            {
                case ForceMode.VelocityChange: velocity += force; break;
                case ForceMode.Impulse: velocity += force / mass; break;
                case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
                default: velocity += force * Time.fixedDeltaTime / mass; break;
            }
        }
    }

    /// <summary>A box of the object's scale around its position (size one, unless set).</summary>
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        internal bool Contains(Vector3 p)
        {
            // Rotation is ignored here, so the box stays axis-aligned, while Unity turns a
            // collider with its object.
            var half = Vector3.Scale(size, transform.lossyScale) / 2f;
            var d = p - transform.position;
            return Math.Abs(d.x) <= Math.Abs(half.x) && Math.Abs(d.y) <= Math.Abs(half.y) && Math.Abs(d.z) <= Math.Abs(half.z);
        }
    }

    /// <summary>
    /// This is tested as a box here, while Unity uses a capsule shape.
    /// </summary>
    public class CapsuleCollider : Collider { }

    public struct ContactPoint { public Vector3 point { get; set; } }

    public class Collision
    {
        public Collision(Collider other, Vector3 point) { collider = other; contacts = new[] { new ContactPoint { point = point } }; }
        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;
        public ContactPoint[] contacts { get; }
    }

    public struct RaycastHit { public Collider collider { get; set; } public Vector3 point { get; set; } }

    public static class Physics
    {
        static IEnumerable<Collider> All() => Engine.Live().Where(g => g.activeInHierarchy)
            .SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled);

        /// <summary>Colliders whose box touches the given box.</summary>
        public static Collider[] OverlapBox(Vector3 center, Vector3 halfExtents)
            => All().Where(c =>
            {
                var d = c.transform.position - center;
                var half = Vector3.Scale(c.size, c.transform.lossyScale) / 2f;
                return Math.Abs(d.x) <= halfExtents.x + Math.Abs(half.x) && Math.Abs(d.y) <= halfExtents.y + Math.Abs(half.y)
                    && Math.Abs(d.z) <= halfExtents.z + Math.Abs(half.z);
            }).ToArray();

        /// <summary>The nearest collider box that the ray passes through, tested in small steps.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            var colliders = All().ToList();
            // Unity has no distance limit by default, ignores colliders that contain the ray's
            // origin and gives the exact surface point. Here the march stops at 1000 units, and a
            // collider around the origin is hit at once. The point is the first 0.05 step inside a
            // box, and a box thinner than a step can be missed.
            for (float d = 0; d < 1000f; d += 0.05f)
            {
                var p = ray.origin + ray.direction * d;
                var c = colliders.FirstOrDefault(x => x.Contains(p));
                if (c != null) { hit = new RaycastHit { collider = c, point = p }; return true; }
            }
            hit = default;
            return false;
        }
    }

    // ---- audio: state only ----

    public class AudioClip : Object
    {
        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }
        public float length => frequency == 0 ? 0 : (float)samples / frequency;
        internal float[] data;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
            => new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, data = new float[lengthSamples * channels] };

        public bool GetData(float[] data, int offsetSamples)
        {
            Array.Copy(this.data, offsetSamples * channels, data, 0, Math.Min(data.Length, this.data.Length - offsetSamples * channels));
            return true;
        }

        /// <summary>A clip with the real length of a RIFF WAVE file; anything else gives null.</summary>
        internal static AudioClip FromWav(string name, byte[] b)
        {
            if (b == null || b.Length < 44 || b[0] != 'R' || b[8] != 'W') return null;
            int channels = 1, rate = 44100, bits = 16;
            for (int i = 12; i + 8 <= b.Length;)
            {
                string id = System.Text.Encoding.ASCII.GetString(b, i, 4);
                int len = BitConverter.ToInt32(b, i + 4);
                if (id == "fmt ") { channels = BitConverter.ToInt16(b, i + 10); rate = BitConverter.ToInt32(b, i + 12); bits = BitConverter.ToInt16(b, i + 22); }
                if (id == "data") return Create(name, Math.Min(len, b.Length - i - 8) / Math.Max(1, channels * bits / 8), channels, rate, true);
                i += 8 + len + (len & 1);
            }
            return null;
        }
    }

    public class AudioSource : Behaviour
    {
        float startedAt;
        bool playing;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        /// <summary>Every clip started on this source, for the host to read.</summary>
        public List<string> played { get; private set; } = new List<string>();

        public bool isPlaying => playing && enabled && clip != null && (loop || Time.unscaledTime - startedAt < clip.length);

        public void Play()
        {
            if (!enabled || !gameObject.activeInHierarchy || clip == null) return;
            playing = true;
            startedAt = Time.unscaledTime;
            played.Add(clip.name);
        }

        public void PlayOneShot(AudioClip clip)
        {
            if (enabled && gameObject.activeInHierarchy && clip != null) played.Add(clip.name);
        }

        public void Stop() => playing = false;
        /// <summary>
        /// This does the same as Stop here, so a later Play starts over. In Unity a paused source
        /// keeps its place, and UnPause resumes it.
        /// </summary>
        public void Pause() => playing = false;
    }

    public static class Microphone
    {
        static readonly Dictionary<string, (AudioClip clip, float at)> recording = new Dictionary<string, (AudioClip, float)>();

        /// <summary>One stand-in device that hears silence.</summary>
        public static string[] devices => new[] { "Microphone (stand-in)" };

        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            var clip = AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency, false);
            recording[deviceName ?? ""] = (clip, Time.unscaledTime);
            return clip;
        }

        public static int GetPosition(string deviceName)
            => recording.TryGetValue(deviceName ?? "", out var r) ? Math.Min(r.clip.samples, (int)((Time.unscaledTime - r.at) * r.clip.frequency)) : 0;

        public static void End(string deviceName) => recording.Remove(deviceName ?? "");
    }

    public struct WebCamDevice { public string name { get; internal set; } }

    /// <summary>
    /// Camera device stand-in: the attached cameras are named in the setting WEBCAM_DEVICES
    /// (separated by ';'); with none set there is no camera.
    /// </summary>
    public class WebCamTexture : Texture
    {
        public static WebCamDevice[] devices => (Environment.GetEnvironmentVariable("WEBCAM_DEVICES") ?? "")
            .Split(';', StringSplitOptions.RemoveEmptyEntries).Select(n => new WebCamDevice { name = n }).ToArray();

        public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight)
        {
            name = deviceName; width = requestedWidth; height = requestedHeight;
        }

        public bool isPlaying { get; private set; }
        public void Play()
        {
            if (!devices.Any(d => d.name == name)) throw new InvalidOperationException("Could not start graph: no camera " + name);
            isPlaying = true;
        }
        public void Stop() => isPlaying = false;
    }
}

namespace UnityEngine.Audio
{
    /// <summary>Holds the exposed parameters' values; setting an unexposed one fails.</summary>
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();
        public AudioMixer(params string[] exposed) { foreach (var e in exposed) values[e] = 0f; }

        public bool SetFloat(string name, float value)
        {
            if (name == null || !values.ContainsKey(name)) return false;
            values[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => values.TryGetValue(name ?? "", out value);
    }
}
