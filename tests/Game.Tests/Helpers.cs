// Small helpers for the test bodies (which run inside a fresh start, see Play).
using System;
using System.Linq;
using System.Threading;
using UnityEngine;

public static class G
{
    /// <summary>Starts the program (TitleScene) and accepts the licence with its own Yes button.</summary>
    public static void StartAccepted()
    {
        GameHost.Start();
        GameHost.Frames(2);
        GameHost.Click("LicenceCanvas/Y_Btn");
    }

    public static bool Logged(string text)
    {
        lock (Engine.LogLines) return Engine.LogLines.Any(l => l.Contains(text));
    }

    public static int Count(string text)
    {
        lock (Engine.LogLines) return Engine.LogLines.Count(l => l == text);
    }

    /// <summary>Runs frames until the condition holds (for answers from other processes or threads).</summary>
    public static bool Until(Func<bool> condition, float seconds = 5f)
    {
        var end = DateTime.UtcNow.AddSeconds(seconds);
        while (!condition())
        {
            if (DateTime.UtcNow > end) return false;
            GameHost.Frames(1);
            Thread.Sleep(10);
        }
        return true;
    }

    /// <summary>The current player's picture file for a layout, written as the picture page saves it.</summary>
    public static void Stages(string file, string header, params string[] rows)
    {
        System.IO.Directory.CreateDirectory("YOUR_RESOURCES/Settings/Guest");
        System.IO.File.WriteAllText("YOUR_RESOURCES/Settings/Guest/Guest_" + file + ".inf", header + string.Join("@\n", rows));
    }

    /// <summary>Starts the program, chooses the layout and the external eye tracker (the pointer aims), and starts the picture round.</summary>
    public static void ToRound(string layout, Action options = null)
    {
        StartAccepted();
        GameHost.Frames(5);
        GameHost.Key(KeyCode.O);
        GameHost.Click(TitleScene.Options + "/Display_Tab");
        GameHost.Click(TitleScene.Options + "/Display_Panel/CheckBox_External");
        options?.Invoke();
        GameHost.Click(TitleScene.Options + "/" + layout);
        GameHost.Click("ImageSelectCanvas/Back_Option_Btn");
        GameHost.Click(TitleScene.Options + "/Back_Btn");
        GameHost.Hover("Canvas/Normal_Button", 3.1f);
        Xunit.Assert.True(Until(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "second"));
        GameHost.Frames(3);
    }

    /// <summary>Dwells on a panel until it fires and returns the projectile.</summary>
    public static GameObject Shoot(GameObject target)
    {
        var before = UnityEngine.Object.FindObjectsOfType<Ballfire>().Length;
        GameHost.Hover(target.name, Mouse_on_judge.eye_time + 0.1f);
        var balls = UnityEngine.Object.FindObjectsOfType<Ballfire>();
        Xunit.Assert.Equal(before + 1, balls.Length);
        return balls.Last().gameObject;
    }

    /// <summary>A blank picture file; a name ending in .jpg is written as JPEG, else PNG.</summary>
    public static void Picture(string path, int width, int height)
    {
        System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
        using var bitmap = new System.Drawing.Bitmap(width, height);
        bitmap.Save(path, path.EndsWith(".jpg") ? System.Drawing.Imaging.ImageFormat.Jpeg : System.Drawing.Imaging.ImageFormat.Png);
    }

    /// <summary>A movie file with only its header: the movie header (length) and a track header (picture size).</summary>
    public static void Movie(string path, int seconds, int width = 640, int height = 360)
    {
        static byte[] Box(string type, params byte[][] parts)
        {
            var body = parts.SelectMany(p => p).ToArray();
            var size = BitConverter.GetBytes(8 + body.Length).Reverse();
            return size.Concat(System.Text.Encoding.ASCII.GetBytes(type)).Concat(body).ToArray();
        }
        static byte[] Be(int v) => BitConverter.GetBytes(v).Reverse().ToArray();
        var mvhd = Box("mvhd", new byte[12], Be(1000), Be(seconds * 1000), new byte[80]);
        var tkhd = Box("tkhd", new byte[76], Be(width << 16), Be(height << 16));
        System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
        System.IO.File.WriteAllBytes(path, Box("ftyp", new byte[8]).Concat(Box("moov", mvhd, Box("trak", tkhd))).ToArray());
    }

    public static void NoExceptions() => Xunit.Assert.DoesNotContain(Engine.LogLines.ToList(), l => l.StartsWith("Exception"));
}
