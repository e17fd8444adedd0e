// Runs each test as a fresh start of the game: in its own temporary game folder (the current
// directory) and with the game's assemblies loaded anew, so their static state starts clean.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.Loader;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    static readonly string[] GameAssemblies = { "Assembly-CSharp", "UnityEngine", "SaveGameFree", "SwitchBox", "NAudio.Codecs", "GazeGame", "Game.Tests" };

    sealed class FreshStart : AssemblyLoadContext
    {
        protected override Assembly Load(AssemblyName name)
            => GameAssemblies.Contains(name.Name) ? LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll")) : null;

        protected override IntPtr LoadUnmanagedDll(string name)
        {
            var path = Path.Combine(AppContext.BaseDirectory, "lib" + name + ".so");
            return File.Exists(path) ? LoadUnmanagedDllFromPath(path) : IntPtr.Zero;
        }
    }

    /// <summary>Runs the test body in a new game folder holding the game's data files.</summary>
    public static void Run(Action body)
    {
        // The test process plays the one running copy of the game: other processes share the
        // runner's name "dotnet", so it takes a name of its own for the single-instance check.
        File.WriteAllText("/proc/self/comm", "gazegame-tests");
        var previous = Directory.GetCurrentDirectory();
        var folder = Path.Combine(Path.GetTempPath(), "gazegame-" + Guid.NewGuid().ToString("N"));
        CopyTree(Path.Combine(AppContext.BaseDirectory, "GameFiles"), folder);
        Directory.SetCurrentDirectory(folder);
        try { Again(body); }
        finally
        {
            Directory.SetCurrentDirectory(previous);
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }
    }

    /// <summary>Quits the running game and starts the program again in the same folder.</summary>
    public static void Again(Action body)
    {
        Engine.Quit();
        var loaded = new FreshStart().LoadFromAssemblyName(typeof(Play).Assembly.GetName());
        var method = loaded.ManifestModule.ResolveMethod(body.Method.MetadataToken);
        var target = method.IsStatic ? null : Activator.CreateInstance(method.DeclaringType, true);
        var quit = loaded.GetType("Play").GetMethod(nameof(Quit));
        try { method.Invoke(target, null); }
        catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        finally { quit.Invoke(null, null); }
    }

    public static void Quit() => Engine.Quit();

    static void CopyTree(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (var f in Directory.GetFiles(from)) File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
        foreach (var d in Directory.GetDirectories(from)) CopyTree(d, Path.Combine(to, Path.GetFileName(d)));
    }
}
