// Engine stand-in (not the engine): time, input, log, application, screen, cursor, scene manager.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>Each frame advances this much real time; the game caps itself at 30 frames a second.</summary>
        public const float FrameStep = 1f / 30f;
        static float timeScaleValue = 1f;
        internal static bool inFixedStep;

        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static int frameCount { get; private set; }
        /// <summary>
        /// This is fixed and read-only here, and every frame reports the same step scaled by
        /// timeScale; in Unity fixedDeltaTime can be set and deltaTime is the time measured since
        /// the last frame.
        /// </summary>
        public static float fixedDeltaTime => 0.02f;
        public static float deltaTime => inFixedStep ? fixedDeltaTime : FrameStep * timeScaleValue;
        public static float timeScale { get => timeScaleValue; set => timeScaleValue = Math.Max(0f, value); }

        internal static void ResetClock() { time = 0; unscaledTime = 0; frameCount = 0; timeScaleValue = 1f; inFixedStep = false; }

        internal static void BeginFrame()
        {
            frameCount++;
            time += FrameStep * timeScaleValue;
            unscaledTime += FrameStep;
        }
    }

    public enum KeyCode
    {
        None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        UpArrow, DownArrow, LeftArrow, RightArrow, Escape, Return, Space, Quote, Minus,
        LeftShift, RightShift, LeftControl, RightControl
    }

    /// <summary>Input as the host sets it for the coming frame.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<string> buttonsDown = new HashSet<string>();

        public static Vector3 mousePosition { get; set; }

        /// <summary>Host: the key goes down in the next frame (and is held while holdKey is true).</summary>
        public static void PressKey(KeyCode key, bool hold = false) { down.Add(key); if (hold) held.Add(key); }
        public static void ReleaseKey(KeyCode key) => held.Remove(key);
        public static void PressButton(string name) => buttonsDown.Add(name);

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKey(KeyCode key) => down.Contains(key) || held.Contains(key);
        /// <summary>
        /// Any name is accepted here and is simply not down; Unity throws an ArgumentException for
        /// a button that is not set up in its input settings.
        /// </summary>
        public static bool GetButtonDown(string buttonName) => buttonsDown.Contains(buttonName);

        internal static void EndFrame() { down.Clear(); buttonsDown.Clear(); }
        internal static void ResetAll() { down.Clear(); held.Clear(); buttonsDown.Clear(); mousePosition = Vector3.zero; }
    }

    public static class Debug
    {
        public static void Log(object message) => Write(message?.ToString() ?? "Null");
        public static void Log(object message, Object context) => Log(message);
        public static void LogWarning(object message) => Write("Warning: " + message);
        public static void LogError(object message) => Write("Error: " + message);
        public static void LogException(Exception exception) => Write("Exception: " + exception);

        static void Write(string line)
        {
            lock (Engine.LogLines) Engine.LogLines.Add(line);
            Engine.LogSink?.Invoke(line);
        }
    }

    public static class Application
    {
        /// <summary>The game folder is the current directory; the data folder is its "Assets".</summary>
        public static string dataPath => Path.Combine(Directory.GetCurrentDirectory(), "Assets").Replace('\\', '/');
        public static string streamingAssetsPath => dataPath + "/StreamingAssets";
        public static string persistentDataPath
        {
            get
            {
                var p = Path.Combine(Directory.GetCurrentDirectory(), "PersistentData");
                Directory.CreateDirectory(p);
                return p;
            }
        }
        public static string version => "1.0.0";
        public static int targetFrameRate { get; set; } = -1;
        public static void Quit() => Engine.Quit();
        public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
    }

    public static class Screen
    {
        /// <summary>
        /// These are settable here; in Unity width and height are read-only and change through
        /// Screen.SetResolution.
        /// </summary>
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
    }

    public enum CursorMode { Auto, ForceSoftware }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
        /// <summary>
        /// The body is empty, so the cursor image never changes here, unlike in Unity.
        /// </summary>
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { }
    }

    public static class SystemInfo
    {
        public static string operatingSystem => Environment.OSVersion.ToString();
        public static string processorType => System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture.ToString();
        public static string graphicsDeviceName => "Null Device";
        public static string graphicsDeviceType => "Null";
        public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));
    }

    public static class Resources
    {
        /// <summary>Every loaded object of the type, inactive ones and prefab assets included.</summary>
        public static T[] FindObjectsOfTypeAll<T>() where T : Object
            => Engine.AllObjects().SelectMany(g => g.components).Where(c => !c.destroyed).OfType<T>().ToArray();

        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
    }
}

namespace UnityEngine.Profiling
{
    public static class Profiler
    {
        // Live bytes are what is allocated and used; the memory held for them is never below them.
        public static long GetMonoUsedSizeLong() => GC.GetTotalMemory(false);
        public static long GetMonoHeapSizeLong() => Math.Max(GC.GetGCMemoryInfo().TotalCommittedBytes, GetMonoUsedSizeLong());
        public static long GetTotalAllocatedMemoryLong() => GC.GetTotalMemory(false);
        public static long GetTotalReservedMemoryLong() => Math.Max(Environment.WorkingSet, GetMonoHeapSizeLong());
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    /// <summary>
    /// Scene is a class here, so a scene can be null and two scenes compare by reference; Unity's
    /// Scene is a struct.
    /// </summary>
    public sealed class Scene
    {
        internal Scene(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }
        public string name { get; }
        public int buildIndex { get; }
    }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene, Scene> activeSceneChanged;

        public static Scene GetActiveScene() => Engine.ActiveScene;

        /// <summary>Takes effect at the end of the frame; scene names match without regard to case.</summary>
        public static void LoadScene(string sceneName) => Engine.RequestLoad(sceneName);

        internal static void ResetEvents() { sceneLoaded = null; activeSceneChanged = null; }

        internal static void RaiseLoaded(Scene previous, Scene next)
        {
            Invoke(() => sceneLoaded?.Invoke(next, LoadSceneMode.Single));
            Invoke(() => activeSceneChanged?.Invoke(previous, next));
        }

        static void Invoke(Action a)
        {
            try { a(); } catch (Exception ex) { Debug.LogException(ex); }
        }
    }
}

namespace UnityEngine.Rendering
{
    /// <summary>Only here so that the namespace a script imports exists.</summary>
    public enum ShadowCastingMode { Off, On }
}
