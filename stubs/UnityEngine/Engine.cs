// Engine stand-in (not the engine): the player loop. The host registers scene builders, sets the
// input for a frame and calls Frame(); this class calls the scripts' messages the way the engine
// does (by name, private too), runs coroutines, destroys objects at the end of the frame and loads
// scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        class SceneEntry { public string Name; public int Index; public Action Build; }

        static readonly List<SceneEntry> sceneList = new List<SceneEntry>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, float at)> pendingDestroy = new List<(Object, float)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static readonly List<Action> endOfFrame = new List<Action>();
        internal static readonly List<Action> nextFrame = new List<Action>();
        static string pendingScene;
        static bool building;
        static float fixedAccumulator;
        internal static bool inEndOfFrame;

        internal static Scene ActiveScene = new Scene(null, -1);
        internal static readonly Scene DontDestroyScene = new Scene("DontDestroyOnLoad", -1);
        internal static Scene ActiveSceneForNew = ActiveScene;

        /// <summary>Every line logged through Debug, in order.</summary>
        public static readonly List<string> LogLines = new List<string>();
        /// <summary>Where each log line goes as well (the host prints it).</summary>
        public static Action<string> LogSink;
        public static bool QuitRequested { get; private set; }

        /// <summary>Forgets every object, scene and pending call (a fresh start of the player).</summary>
        public static void Reset()
        {
            sceneList.Clear(); objects.Clear(); pendingStart.Clear(); coroutines.Clear();
            pendingDestroy.Clear(); endOfFrame.Clear(); nextFrame.Clear(); methods.Clear();
            pendingScene = null; building = false; fixedAccumulator = 0; inEndOfFrame = false;
            ActiveScene = new Scene(null, -1); ActiveSceneForNew = ActiveScene;
            lock (LogLines) LogLines.Clear();
            QuitRequested = false;
            Time.ResetClock();
            Input.ResetAll();
            SceneManager.ResetEvents();
        }

        /// <summary>Adds a scene to the build list; its index is the order of adding.</summary>
        public static void AddScene(string name, Action build)
            => sceneList.Add(new SceneEntry { Name = name, Index = sceneList.Count, Build = build });

        /// <summary>Loads the scene with build index 0, as the player does at start.</summary>
        public static void LoadFirstScene() => LoadNow(sceneList[0]);

        internal static void RequestLoad(string name)
        {
            if (Find(name) == null)
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            pendingScene = name;
        }

        internal static int BuildIndexOf(string name) => Find(name)?.Index ?? -1;

        static SceneEntry Find(string name) => sceneList.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));

        static void LoadNow(SceneEntry entry)
        {
            var old = ActiveScene;
            foreach (var go in objects.Where(g => g.scene == old && g.transform.parent is null).ToList()) DestroyNow(go);
            var scene = new Scene(entry.Name, entry.Index);
            ActiveScene = scene;
            ActiveSceneForNew = scene;
            building = true;
            try { entry.Build?.Invoke(); }
            finally { building = false; }
            foreach (var go in objects.Where(g => g.scene == scene && g.transform.parent is null).ToList())
                if (go.activeInHierarchy) Activate(go);
            SceneManager.RaiseLoaded(old, scene);
        }

        internal static IEnumerable<GameObject> Live() => objects.Where(g => !g.destroyed && !(g.scene is null)).ToList();

        internal static IEnumerable<GameObject> AllObjects() => objects.Where(g => !g.destroyed).ToList();

        internal static void Register(GameObject go) => objects.Add(go);

        /// <summary>Takes an object out of the scene: a prefab asset the scripts instantiate.</summary>
        public static T MakeAsset<T>(T obj) where T : Object
        {
            var go = obj as GameObject ?? (obj as Component)?.gameObject;
            foreach (var t in go.GetComponentsInChildren<Transform>(true)) t.gameObject.scene = null;
            return obj;
        }

        // ---- life cycle ----

        internal static void ComponentAdded(Component c)
        {
            if (building || c.go.scene is null || !c.go.activeInHierarchy) return;
            Wake(c);
        }

        static void Wake(Component c)
        {
            if (!(c is MonoBehaviour mb) || c.destroyed) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            if (mb.enabled && mb.go.activeInHierarchy && !mb.onEnableCalled && !mb.destroyed)
            {
                mb.onEnableCalled = true;
                Call(mb, "OnEnable");
            }
            if (!mb.started && !pendingStart.Contains(mb)) pendingStart.Add(mb);
        }

        internal static void Activate(GameObject go)
        {
            if (building || go.scene is null) return;
            foreach (var c in go.components.ToList())
            {
                if (!go.activeInHierarchy) return;
                Wake(c);
            }
            foreach (var child in go.transform.children.ToList())
                if (child.gameObject.activeSelf && go.activeInHierarchy) Activate(child.gameObject);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (var c in go.components.ToList())
            {
                if (c is MonoBehaviour mb)
                {
                    coroutines.RemoveAll(r => r.owner == mb);
                    if (mb.onEnableCalled) { mb.onEnableCalled = false; Call(mb, "OnDisable"); }
                }
            }
            foreach (var child in go.transform.children.ToList())
                if (child.gameObject.activeSelf) Deactivate(child.gameObject);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!(b is MonoBehaviour mb) || building || b.go.scene is null || !b.go.activeInHierarchy) return;
            if (mb.enabled) Wake(mb);
            else if (mb.onEnableCalled) { mb.onEnableCalled = false; Call(mb, "OnDisable"); }
        }

        // ---- messages ----

        internal static MethodInfo FindMethod(Type type, string name, int args)
        {
            if (methods.TryGetValue((type, name, args), out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
            methods[(type, name, args)] = m;
            return m;
        }

        /// <summary>Calls a message on one script, as the engine does; an exception is logged.</summary>
        public static void Call(MonoBehaviour mb, string message, params object[] args)
        {
            var m = FindMethod(mb.GetType(), message, args.Length);
            if (m == null) return;
            try
            {
                var r = m.Invoke(mb, args.Length == 0 ? null : args);
                // Any message whose method returns IEnumerator is run as a coroutine, Update,
                // FixedUpdate and LateUpdate included, so such an Update starts a new coroutine
                // every frame; Unity runs Start and some event messages this way but refuses a
                // coroutine Update with an error.
                if (r is IEnumerator e) StartCoroutine(mb, e);
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
        }

        /// <summary>Sends a message to every enabled script on an active object.</summary>
        public static void SendMessage(GameObject go, string message, params object[] args)
        {
            if (go == null || !go.activeInHierarchy) return;
            // A message that no script here has is skipped silently, whereas Unity's SendMessage
            // by default (RequireReceiver) logs an error that the message has no receiver.
            foreach (var c in go.components.ToList())
                if (c is MonoBehaviour mb && mb.enabled && !mb.destroyed) Call(mb, message, args);
        }

        static IEnumerable<MonoBehaviour> Running() => objects.Where(g => !g.destroyed && !(g.scene is null) && g.activeInHierarchy)
            .SelectMany(g => g.components).OfType<MonoBehaviour>().Where(m => m.enabled && m.started && !m.destroyed).ToList();

        // ---- the frame ----

        /// <summary>One frame: Start, FixedUpdate steps, Update, coroutines, end of frame.</summary>
        public static void Frame()
        {
            Time.BeginFrame();
            var queued = nextFrame.ToList();
            nextFrame.Clear();
            foreach (var a in queued) a();
            RunStarts();
            fixedAccumulator += Time.deltaTime;
            Time.inFixedStep = true;
            while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6f && Time.timeScale > 0)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                foreach (var mb in Running()) if (IsRunning(mb)) Call(mb, "FixedUpdate");
            }
            Time.inFixedStep = false;
            foreach (var mb in Running()) if (IsRunning(mb)) Call(mb, "Update");
            StepCoroutines(false);
            foreach (var mb in Running()) if (IsRunning(mb)) Call(mb, "LateUpdate");
            inEndOfFrame = true;
            StepCoroutines(true);
            foreach (var a in endOfFrame.ToList()) a();
            endOfFrame.Clear();
            inEndOfFrame = false;
            foreach (var d in pendingDestroy.Where(d => d.at <= Time.time).ToList())
            {
                pendingDestroy.Remove(d);
                DestroyNow(d.obj);
            }
            objects.RemoveAll(g => g.destroyed);
            Input.EndFrame();
            if (pendingScene != null)
            {
                var name = pendingScene;
                pendingScene = null;
                LoadNow(Find(name));
            }
        }

        static bool IsRunning(MonoBehaviour mb) => !mb.destroyed && mb.enabled && mb.go.activeInHierarchy;

        static void RunStarts()
        {
            while (pendingStart.Count > 0)
            {
                var batch = pendingStart.ToList();
                pendingStart.Clear();
                foreach (var mb in batch)
                {
                    if (mb.destroyed || mb.started) continue;
                    if (!mb.enabled || !mb.go.activeInHierarchy) continue;
                    mb.started = true;
                    Call(mb, "Start");
                }
            }
        }

        /// <summary>Raises OnApplicationQuit on every live script and ends the loop.</summary>
        public static void Quit()
        {
            if (QuitRequested) return;
            QuitRequested = true;
            foreach (var go in objects.Where(g => !g.destroyed && !(g.scene is null)).ToList())
                foreach (var c in go.components.ToList())
                    if (c is MonoBehaviour mb && !mb.destroyed) Call(mb, "OnApplicationQuit");
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!owner.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine(owner, routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string methodName)
        {
            foreach (var c in coroutines.Where(c => c.owner == owner && c.methodName == methodName)) c.done = true;
        }

        static void StepCoroutines(bool endOfFrameStep)
        {
            foreach (var c in coroutines.ToList())
            {
                if (c.done || !coroutines.Contains(c) || c.owner.destroyed) continue;
                if (c.Ready(endOfFrameStep)) Step(c);
            }
            coroutines.RemoveAll(c => c.done || c.owner.destroyed);
        }

        static void Step(Coroutine c)
        {
            try
            {
                while (c.stack.Count > 0)
                {
                    var top = c.stack.Peek();
                    if (!top.MoveNext()) { c.stack.Pop(); continue; }
                    if (top.Current is IEnumerator nested) { c.stack.Push(nested); continue; }
                    c.Wait(top.Current);
                    return;
                }
            }
            catch (Exception ex) { Debug.LogException(ex); c.stack.Clear(); }
            c.done = true;
        }

        // ---- instantiate and destroy ----

        internal static T Instantiate<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
        {
            var srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null) return (T)original.CloneShallow();
            var map = new Dictionary<Object, Object>();
            var copy = CloneTree(srcGo, null, map);
            foreach (var pair in map.ToList()) if (pair.Key is Component src) Remap(src, (Component)pair.Value, map);
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            copy.name = srcGo.name + "(Clone)";
            if (copy.activeInHierarchy && !building) Activate(copy);
            return original is GameObject ? (T)(Object)copy : (T)map[original];
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name, src.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            map[src] = go;
            go.tag = src.tag;
            go.activeSelfValue = src.activeSelfValue;
            go.scene = ActiveScene;
            var t = go.transform;
            t.localPosition = src.transform.localPosition; t.localRotation = src.transform.localRotation; t.localScale = src.transform.localScale;
            if (src.transform is RectTransform sr && t is RectTransform tr)
            {
                tr.sizeDelta = sr.sizeDelta; tr.offsetMin = sr.offsetMin; tr.offsetMax = sr.offsetMax;
            }
            if (!(parent is null)) { t.parentValue = parent; parent.children.Add(t); }
            map[src.transform] = t;
            foreach (var c in src.components.Skip(1))
            {
                var n = c is MonoBehaviour ? (Component)Activator.CreateInstance(c.GetType(), true) : (Component)c.CloneShallow();
                n.go = go; n.awoken = n.started = n.onEnableCalled = false; n.destroyed = false;
                go.components.Add(n);
                map[c] = n;
            }
            foreach (var child in src.transform.children) CloneTree(child.gameObject, t, map);
            return go;
        }

        /// <summary>Copies a script's serialized fields (public or [SerializeField]) into its clone,
        /// or fixes up an engine component's references; references into the copied tree follow it.</summary>
        static void Remap(Component src, Component dst, Dictionary<Object, Object> map)
        {
            bool script = src is MonoBehaviour;
            for (var type = src.GetType(); type != null && type != typeof(Component); type = type.BaseType)
            {
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Values that are not Objects, such as lists and [Serializable] class
                    // instances, are copied by reference, so the clone and the original share
                    // them, and Object references inside lists keep pointing at the original tree;
                    // Unity's Instantiate gives the clone its own copies and redirects those
                    // references too.
                    if (script && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    var v = f.GetValue(src);
                    if (v is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(dst, mapped);
                    else if (v is Object[] arr) f.SetValue(dst, arr.Select(x => x != null && map.TryGetValue(x, out var m) ? m : x).ToArray().Cast(f.FieldType));
                    else if (v is Events.UnityEventBase ev) f.SetValue(dst, ev.Fresh());
                    else if (!script) continue;
                    else f.SetValue(dst, v);
                }
            }
            if (dst is ICloneFixup fix) fix.AfterClone(map);
        }

        static object Cast(this object[] values, Type arrayType)
        {
            var a = Array.CreateInstance(arrayType.GetElementType(), values.Length);
            Array.Copy(values, a, values.Length);
            return a;
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj is null || obj.destroyed) return;
            pendingDestroy.Add((obj, Time.time + t));
        }

        static void DestroyNow(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy && !(go.scene is null)) Deactivate(go);
                foreach (var child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                foreach (var c in go.components.ToList()) DestroyComponent(c);
                go.transform.parentValue?.children.Remove(go.transform);
                go.destroyed = true;
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb && mb.onEnableCalled) { mb.onEnableCalled = false; Call(mb, "OnDisable"); }
                DestroyComponent(c);
                c.go.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour mb)
            {
                coroutines.RemoveAll(r => r.owner == mb);
                pendingStart.Remove(mb);
                if (mb.awoken) Call(mb, "OnDestroy");
            }
            c.destroyed = true;
        }
    }

    /// <summary>An engine component that owns copies of its own state when instantiated.</summary>
    internal interface ICloneFixup { void AfterClone(Dictionary<Object, Object> map); }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal string methodName;
        object waitFor;
        int frame;
        float resumeAt;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }

        internal void Wait(object instruction)
        {
            waitFor = instruction;
            frame = Time.frameCount + (Engine.inEndOfFrame && instruction is WaitForEndOfFrame ? 1 : 0);
            if (instruction is WaitForSeconds w) resumeAt = Time.time + w.seconds;
        }

        internal bool Ready(bool endOfFrameStep)
        {
            switch (waitFor)
            {
                case WaitForEndOfFrame _: return endOfFrameStep && Time.frameCount >= frame;
                case WaitForSeconds _: return !endOfFrameStep && Time.frameCount > frame && Time.time >= resumeAt - 1e-5f;
                case Coroutine c: return !endOfFrameStep && c.done;
                case AsyncOperation op: return !endOfFrameStep && Time.frameCount > frame && op.isDone;
                default: return !endOfFrameStep && Time.frameCount > frame;
            }
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal Func<bool> done = () => true;
        public bool isDone => done();
    }
}
