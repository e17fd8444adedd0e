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

    public static void NoExceptions() => Xunit.Assert.DoesNotContain(Engine.LogLines.ToList(), l => l.StartsWith("Exception"));
}
