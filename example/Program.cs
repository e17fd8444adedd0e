// The start: runs the game in the current directory (the game folder, holding Assets/). Frames run
// in real time while nothing is typed; each typed line is a command (see GameHost.Execute).
using System;
using System.Collections.Concurrent;
using System.Threading;
using UnityEngine;

public static class Program
{
    public static int Main()
    {
        var lines = new BlockingCollection<string>();
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) lines.Add(line);
            lines.Add("quit");
        }) { IsBackground = true }.Start();

        // Repeated log lines are printed once, with their count.
        string last = null;
        int repeats = 0;
        void Print(string line)
        {
            if (line == last) { repeats++; return; }
            if (repeats > 0) Console.WriteLine("  (the line above " + repeats + " more times)");
            Console.WriteLine(line);
            last = line;
            repeats = 0;
        }
        GameHost.Start(Print);
        while (!Engine.QuitRequested)
        {
            if (!lines.TryTake(out var command, (int)(Time.FrameStep * 1000))) GameHost.Frames(1);
            else
            {
                // A command that names no object (or is mistyped) is reported, and the next one follows.
                try { GameHost.Execute(command); }
                catch (Exception e) { Console.WriteLine(e.Message); }
            }
        }
        return 0;
    }
}
