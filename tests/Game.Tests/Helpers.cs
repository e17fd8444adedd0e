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

    /// <summary>A blank picture file; a name ending in .jpg is written as JPEG, else PNG.</summary>
    public static void Picture(string path, int width, int height)
    {
        System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
        using var bitmap = new System.Drawing.Bitmap(width, height);
        bitmap.Save(path, path.EndsWith(".jpg") ? System.Drawing.Imaging.ImageFormat.Jpeg : System.Drawing.Imaging.ImageFormat.Png);
    }

    /// <summary>A movie file with only its header: the movie header (length) and a track header (picture size).</summary>
    public static void Movie(string path, int seconds)
    {
        static byte[] Box(string type, params byte[][] parts)
        {
            var body = parts.SelectMany(p => p).ToArray();
            var size = BitConverter.GetBytes(8 + body.Length).Reverse();
            return size.Concat(System.Text.Encoding.ASCII.GetBytes(type)).Concat(body).ToArray();
        }
        static byte[] Be(int v) => BitConverter.GetBytes(v).Reverse().ToArray();
        var mvhd = Box("mvhd", new byte[12], Be(1000), Be(seconds * 1000), new byte[80]);
        var tkhd = Box("tkhd", new byte[76], Be(640 << 16), Be(360 << 16));
        System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
        System.IO.File.WriteAllBytes(path, Box("ftyp", new byte[8]).Concat(Box("moov", mvhd, Box("trak", tkhd))).ToArray());
    }

    public static void NoExceptions() => Xunit.Assert.DoesNotContain(Engine.LogLines.ToList(), l => l.StartsWith("Exception"));
}
