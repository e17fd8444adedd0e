// The host: plays the engine's part for the game scripts. It registers the scene builders, loads
// TitleScene, runs frames and turns each typed command into input for the next frames. Pointer
// events and collisions are delivered here, as the engine would deliver them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class GameHost
{
    /// <summary>Starts the player in the current directory (the game folder) and loads TitleScene.</summary>
    public static void Start(Action<string> print = null)
    {
        Engine.Reset();
        dragHandlers.Clear();
        Engine.LogSink = print;
        InstallHelper();
        Engine.AddScene("TitleScene", TitleScene.Build);
        Engine.AddScene("second", SecondScene.Build);
        Engine.LoadFirstScene();
    }

    /// <summary>Puts the gaze-mouse helper stand-in where exe_awake looks for it.</summary>
    static void InstallHelper()
    {
        var target = Path.Combine(Directory.GetCurrentDirectory(), "EyeMoTMouse", "EyeMoTMouse.exe");
        var source = Path.Combine(AppContext.BaseDirectory, "EyeMoTMouse.exe");
        if (File.Exists(target) || !File.Exists(source)) return;
        Directory.CreateDirectory(Path.GetDirectoryName(target));
        File.Copy(source, target);
        File.SetUnixFileMode(target, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count && !Engine.QuitRequested; i++) Engine.Frame();
    }

    public static void Wait(float seconds) => Frames((int)Math.Ceiling(seconds / Time.FrameStep - 1e-4));

    /// <summary>An object by path, inactive ones included ("a/b/c" from an object named "a").</summary>
    public static GameObject Find(string path)
    {
        var parts = path.Trim('/').Split(new[] { '/' }, 2);
        foreach (var root in Resources.FindObjectsOfTypeAll<Transform>()
            .Where(t => t.name == parts[0] && IsLoaded(t.gameObject)).OrderBy(t => t.gameObject.activeInHierarchy ? 0 : 1))
        {
            var t = parts.Length == 1 ? root : root.Find(parts[1]);
            if (t != null) return t.gameObject;
        }
        throw new ArgumentException("No object at " + path);
    }

    static bool IsLoaded(GameObject go) => go.scene != null;

    public static T Get<T>(string path) => Find(path).GetComponent<T>();

    // ---- input ----

    public static void Key(params KeyCode[] keys)
    {
        foreach (var k in keys) Input.PressKey(k);
        Frames(1);
    }

    public static void Mouse(float x, float y) => Input.mousePosition = new Vector3(x, y, 0);

    /// <summary>A pointer click: refused while a canvas above blocks it, else the widget reacts (a dropdown opens its list).</summary>
    public static void Click(string path)
    {
        var go = Find(path);
        if (!Reachable(go)) return;
        var toggle = go.GetComponent<Toggle>();
        var button = go.GetComponent<Button>();
        if (toggle != null && toggle.interactable && toggle.enabled) toggle.isOn = !toggle.isOn;
        if (button != null && button.interactable && button.enabled) button.onClick.Invoke();
        go.GetComponent<Dropdown>()?.Show();
        go.GetComponent<TMP_Dropdown>()?.Show();
        Frames(1);
    }

    /// <summary>The pointer enters the object, stays for the given time (OnMouseOver each frame; moving right by drift pixels a frame) and leaves.</summary>
    public static void Hover(string path, float seconds, float drift = 0)
    {
        var go = Find(path);
        if (!Reachable(go)) return;
        var at = ScreenPosition(go);
        Mouse(at.x, at.y);
        var data = new PointerEventData(EventSystem.current);
        foreach (var h in go.GetComponents<IPointerEnterHandler>()) h.OnPointerEnter(data);
        int frames = (int)Math.Ceiling(seconds / Time.FrameStep - 1e-4);
        for (int i = 0; i < frames && !Engine.QuitRequested; i++)
        {
            Mouse(at.x + drift * i, at.y);
            if (go.GetComponent<Collider>() != null) Engine.SendMessage(go, "OnMouseOver");
            Engine.Frame();
        }
        if (go == null) return;
        foreach (var h in go.GetComponents<IPointerExitHandler>()) h.OnPointerExit(data);
        if (go.GetComponent<Collider>() != null) Engine.SendMessage(go, "OnMouseExit");
    }

    static Vector3 ScreenPosition(GameObject go)
        => go.transform is RectTransform ? go.transform.position
            : Camera.main != null ? Camera.main.WorldToScreenPoint(go.transform.position) : Vector3.zero;

    /// <summary>UI under an enabled canvas of higher sorting order with a full-screen raycast target is not reachable.</summary>
    static bool Reachable(GameObject go)
    {
        if (!go.activeInHierarchy) { Debug.Log("Host: " + go.name + " is not active"); return false; }
        var own = go.GetComponentInParent<Canvas>();
        for (var t = go.transform; t != null; t = t.parent)
        {
            var c = t.GetComponent<Canvas>();
            if (c != null && !c.enabled) { Debug.Log("Host: " + go.name + " is on hidden " + c.name); return false; }
        }
        foreach (var c in UnityEngine.Object.FindObjectsOfType<Canvas>())
        {
            if (c == own || !c.enabled || own == null || c.sortingOrder <= own.sortingOrder) continue;
            if (c.GetComponentsInChildren<Graphic>().Any(g => g.enabled && g.raycastTarget && g.transform is RectTransform r
                && r.sizeDelta.x >= Screen.width && r.sizeDelta.y >= Screen.height))
            {
                Debug.Log("Host: " + go.name + " is behind " + c.name);
                return false;
            }
        }
        return true;
    }

    public static void Select(string path, int index)
    {
        var go = Find(path);
        if (!Reachable(go)) return;
        var d = go.GetComponent<Dropdown>();
        if (d != null) d.value = index; else go.GetComponent<TMP_Dropdown>().value = index;
        Frames(1);
    }

    static readonly Dictionary<GameObject, (Action drag, Action release)> dragHandlers = new Dictionary<GameObject, (Action, Action)>();

    /// <summary>Scene data: what a slider's drag and release events call (its EventTrigger).</summary>
    public static void OnDrag(GameObject slider, Action drag, Action release = null) => dragHandlers[slider] = (drag, release);

    /// <summary>Drags a slider to the value and lets it go.</summary>
    public static void Slide(string path, float value)
    {
        var go = Find(path);
        if (!Reachable(go)) return;
        go.GetComponent<Slider>().value = value;
        if (dragHandlers.TryGetValue(go, out var h))
        {
            h.drag?.Invoke();
            h.release?.Invoke();
        }
        Frames(1);
    }

    static Selectable focused;

    /// <summary>Gives a text field the keyboard focus.</summary>
    public static void Focus(string path)
    {
        Unfocus();
        var go = Find(path);
        if (!Reachable(go)) return;
        focused = (Selectable)go.GetComponent<InputField>() ?? go.GetComponent<TMP_InputField>();
        SetFocus(focused, true);
        Frames(1);
    }

    /// <summary>Types into the focused field.</summary>
    public static void Type(string text)
    {
        if (focused is InputField f) f.text += text;
        else if (focused is TMP_InputField t) t.text += text;
        Frames(1);
    }

    /// <summary>Ends the edit: the field loses the focus and raises its end-of-edit event.</summary>
    public static void Submit()
    {
        var f = focused;
        Unfocus();
        if (f is InputField i) i.onEndEdit.Invoke(i.text);
        else if (f is TMP_InputField t) t.onEndEdit.Invoke(t.text);
        Frames(1);
    }

    static void Unfocus()
    {
        if (focused != null) SetFocus(focused, false);
        focused = null;
    }

    static void SetFocus(Selectable s, bool on)
    {
        if (s is InputField i) i.isFocused = on;
        else if (s is TMP_InputField t) t.isFocused = on;
    }

    /// <summary>Delivers OnCollisionEnter (OnTriggerEnter with a trigger) to both objects, as the physics engine would on contact.</summary>
    public static void Collide(GameObject a, GameObject b)
    {
        var ca = a.GetComponent<Collider>();
        var cb = b.GetComponent<Collider>();
        var point = (a.transform.position + b.transform.position) / 2f;
        if ((ca != null && ca.isTrigger) || (cb != null && cb.isTrigger))
        {
            Engine.SendMessage(a, "OnTriggerEnter", cb);
            Engine.SendMessage(b, "OnTriggerEnter", ca);
        }
        else
        {
            Engine.SendMessage(a, "OnCollisionEnter", new Collision(cb, point));
            Engine.SendMessage(b, "OnCollisionEnter", new Collision(ca, point));
        }
        Frames(1);
    }

    /// <summary>Prints an object's state: active, and the value its widgets show.</summary>
    public static string Show(string path)
    {
        var go = Find(path);
        var parts = new List<string> { go.name + (go.activeInHierarchy ? " (active)" : " (inactive)") };
        foreach (var c in go.GetComponents<Component>())
        {
            switch (c)
            {
                case Canvas cv: parts.Add("canvas " + (cv.enabled ? "shown" : "hidden")); break;
                case Text t: parts.Add("text \"" + t.text + "\""); break;
                case TMP_Text t: parts.Add("text \"" + t.text + "\""); break;
                case Image i: parts.Add("image " + (i.enabled ? "on" : "off") + " " + i.color + (i.sprite != null ? " sprite " + i.sprite.name : "")); break;
                case Slider s: parts.Add("slider " + s.value.ToString(CultureInfo.InvariantCulture)); break;
                case Toggle t: parts.Add("toggle " + (t.isOn ? "on" : "off")); break;
                case Dropdown d: parts.Add("dropdown " + d.value + (d.options.Count > d.value ? " \"" + d.options[d.value].text + "\"" : "")); break;
                case TMP_Dropdown d: parts.Add("dropdown " + d.value + (d.options.Count > d.value ? " \"" + d.options[d.value].text + "\"" : "")); break;
                case InputField f: parts.Add("field \"" + f.text + "\""); break;
                case TMP_InputField f: parts.Add("field \"" + f.text + "\""); break;
            }
        }
        return string.Join(", ", parts);
    }

    // ---- typed commands ----

    /// <summary>Runs one typed line; returns false on quit.</summary>
    public static bool Execute(string line)
    {
        var a = Split(line);
        if (a.Count == 0) return true;
        float F(int i) => float.Parse(a[i], CultureInfo.InvariantCulture);
        switch (a[0].ToLowerInvariant())
        {
            case "key": Key(a.Skip(1).Select(k => Enum.Parse<KeyCode>(k, true)).ToArray()); break;
            case "click": Click(a[1]); break;
            case "hover": Hover(a[1], F(2), a.Count > 3 ? F(3) : 0); break;
            case "mouse": Mouse(F(1), F(2)); Frames(1); break;
            case "wait": Wait(F(1)); break;
            case "select": Select(a[1], int.Parse(a[2])); break;
            case "slide": Slide(a[1], F(2)); break;
            case "focus": Focus(a[1]); break;
            case "type": Type(string.Join(" ", a.Skip(1))); break;
            case "submit": Submit(); break;
            case "collide": Collide(Find(a[1]), Find(a[2])); break;
            case "show": Console.WriteLine(Show(a[1])); break;
            case "quit": Engine.Quit(); return false;
            default: Console.WriteLine("Commands: key K.., click PATH, hover PATH SECONDS [DRIFT], mouse X Y, wait SECONDS, select PATH N, slide PATH V, focus PATH, type TEXT, submit, collide PATH PATH, show PATH, quit"); break;
        }
        return !Engine.QuitRequested;
    }

    /// <summary>Words split on spaces; a name with spaces is written in double quotes.</summary>
    static List<string> Split(string line)
    {
        var words = new List<string>();
        var sb = new System.Text.StringBuilder();
        bool quoted = false;
        foreach (var ch in line.Trim() + " ")
        {
            if (ch == '"') quoted = !quoted;
            else if (ch == ' ' && !quoted) { if (sb.Length > 0) words.Add(sb.ToString()); sb.Clear(); }
            else sb.Append(ch);
        }
        return words;
    }
}
