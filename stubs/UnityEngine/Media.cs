// Engine stand-in (not the engine): video player, WWW and web requests. A video is not decoded:
// its length and picture size come from the MP4 header, and it prepares on the next frame.
// WWW reads file:// URLs for real; UnityWebRequest fetches over http(s) for real, and the setting
// WEB_REQUEST_HOST (e.g. http://127.0.0.1:8080) sends every request to that host instead.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly string path;

        public WWW(string url)
        {
            this.url = url;
            path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? url.Substring(7) : url;
            try { bytes = File.ReadAllBytes(path); }
            catch (Exception e) { error = e.Message; bytes = new byte[0]; }
        }

        public string url { get; }
        public byte[] bytes { get; }
        public string error { get; }
        public bool isDone => true;
        public string text => Encoding.UTF8.GetString(bytes);
        public override bool keepWaiting => false;
        public void Dispose() { }

        /// <summary>The picture's real size; a missing or unreadable file gives the 8 by 8 stand-in.</summary>
        public Texture2D texture
        {
            get
            {
                var size = ImageConversion.ImageSize(bytes) ?? (8, 8);
                return new Texture2D(size.w, size.h) { name = Path.GetFileNameWithoutExtension(path) };
            }
        }

        public AudioClip GetAudioClip(bool threeD, bool stream)
            => AudioClip.FromWav(Path.GetFileNameWithoutExtension(path), bytes) ?? AudioClip.Create(Path.GetFileNameWithoutExtension(path), 0, 1, 44100, stream);
    }

    internal static class Mp4Header
    {
        /// <summary>Length in seconds and picture size from the moov/mvhd and trak/tkhd boxes.</summary>
        internal static (double length, int width, int height) Read(string path)
        {
            double length = 0; int w = 0, h = 0;
            try
            {
                var b = File.ReadAllBytes(path);
                void Walk(int start, int end)
                {
                    for (int i = start; i + 8 <= end;)
                    {
                        long size = Be(b, i, 4);
                        string type = Encoding.ASCII.GetString(b, i + 4, 4);
                        int head = 8;
                        if (size == 1) { size = Be(b, i + 8, 8); head = 16; }
                        if (size == 0) size = end - i;
                        if (size < head || i + size > end) return;
                        int c = i + head;
                        if (type == "moov" || type == "trak") Walk(c, (int)(i + size));
                        else if (type == "mvhd")
                        {
                            bool v1 = b[c] == 1;
                            long scale = Be(b, c + (v1 ? 20 : 12), 4);
                            long dur = Be(b, c + (v1 ? 24 : 16), v1 ? 8 : 4);
                            if (scale > 0) length = (double)dur / scale;
                        }
                        else if (type == "tkhd" && w == 0)
                        {
                            int at = c + (b[c] == 1 ? 88 : 76);
                            w = (int)(Be(b, at, 4) >> 16); h = (int)(Be(b, at + 4, 4) >> 16);
                        }
                        i += (int)size;
                    }
                }
                Walk(0, b.Length);
            }
            catch (Exception) { }
            return (length, w, h);
        }

        static long Be(byte[] b, int at, int n) { long v = 0; for (int k = 0; k < n; k++) v = v << 8 | b[at + k]; return v; }
    }
}

namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);
        public event EventHandler prepareCompleted;
        bool preparing;
        Texture picture;

        string urlValue;
        public string url
        {
            get => urlValue;
            set
            {
                if (urlValue == value) return;
                urlValue = value;
                isPrepared = false;
                isPlaying = false;
            }
        }
        public RenderTexture targetTexture { get; set; }
        public bool isPlaying { get; private set; }
        public bool isPrepared { get; private set; }
        public double length { get; private set; }
        public double time { get; set; }
        public float frameRate { get; private set; } = 30f;
        public ulong frameCount => (ulong)(length * frameRate);
        public Texture texture => targetTexture ?? picture;

        /// <summary>Prepares on the next frame; with no URL there is nothing to prepare.</summary>
        public void Prepare()
        {
            if (isPrepared || preparing || string.IsNullOrEmpty(url)) return;
            preparing = true;
            var path = url != null && url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? url.Substring(7) : url;
            Engine.nextFrame.Add(() =>
            {
                preparing = false;
                // A missing or unreadable file still completes, with length 0 and a 0 by 0
                // picture; Unity raises errorReceived instead for a video it can't open.
                var head = Mp4Header.Read(path);
                length = head.length;
                picture = new Texture2D(head.width, head.height);
                isPrepared = true;
                prepareCompleted?.Invoke(this);
            });
        }

        public void Play()
        {
            Prepare();
            isPlaying = !string.IsNullOrEmpty(url);
        }
        public void Pause() => isPlaying = false;
        public void Stop() { isPlaying = false; time = 0; }
        /// <summary>
        /// Empty body: no audio is played here, so there is nothing to mute, unlike Unity, where
        /// this mutes the given audio track.
        /// </summary>
        public void SetDirectAudioMute(ushort trackIndex, bool mute) { }
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public string text { get; internal set; } = "";
    }

    public class UnityWebRequest
    {
        /// <summary>
        /// Every request gives up after 10 seconds; Unity's UnityWebRequest has no timeout unless
        /// its timeout property is set.
        /// </summary>
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        Task task;

        UnityWebRequest(string url) { this.url = url; }

        public string url { get; }
        public long responseCode { get; private set; }
        public string error { get; private set; }
        public DownloadHandler downloadHandler { get; } = new DownloadHandler();
        public bool isDone => task != null && task.IsCompleted;

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri);

        public AsyncOperation Send() => SendWebRequest();

        public AsyncOperation SendWebRequest()
        {
            var target = url;
            var host = Environment.GetEnvironmentVariable("WEB_REQUEST_HOST");
            if (!string.IsNullOrEmpty(host) && Uri.TryCreate(url, UriKind.Absolute, out var u))
                target = host.TrimEnd('/') + u.PathAndQuery;
            task = Task.Run(async () =>
            {
                try
                {
                    using var response = await client.GetAsync(target);
                    responseCode = (long)response.StatusCode;
                    downloadHandler.text = await response.Content.ReadAsStringAsync();
                }
                catch (Exception e) { error = e.Message; }
            });
            return new AsyncOperation { done = () => task.IsCompleted };
        }
    }
}
