// The start of the program: licence, update check, single instance, language, gaze helper.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using TMPro;
using UnityEngine;
using Xunit;

/// <summary>
/// Checks the start of the program: the licence prompt and its file, the update reminder, the
/// single-instance check, the language choice and the gaze helper process. Restarts through
/// Play.Again keep the same game folder, so a file or saved setting written by one start is what
/// the next start reads. The update check is pointed at a local HTTP server through
/// WEB_REQUEST_HOST, the single-instance fact launches the built game as real processes, and the
/// gaze fact feeds the helper a gaze file named by EYEMOT_GAZE_FILE.
/// </summary>
public class StartTests
{
    /// <summary>
    /// A relative path, so it resolves inside the current game folder.
    /// </summary>
    const string LicenceFile = "Assets/StreamingAssets/LicenceAccept.txt";

    [Fact]
    public void J2_Licence_prompt_stays_until_accepted() => Play.Run(() =>
    {
        GameHost.Start();
        GameHost.Frames(2);
        Assert.True(GameHost.Get<Canvas>("LicenceCanvas").enabled);
        // No asks the engine to quit and writes "No"; Yes writes "OK" and a "Date:" line, and with
        // "OK" the next start shows no prompt.
        GameHost.Click("LicenceCanvas/N_Btn");
        Assert.True(Engine.QuitRequested);
        Assert.Equal("No", File.ReadAllLines(LicenceFile)[0]);

        Play.Again(() =>
        {
            GameHost.Start();
            GameHost.Frames(2);
            Assert.True(GameHost.Get<Canvas>("LicenceCanvas").enabled);
            GameHost.Click("LicenceCanvas/Y_Btn");
            Assert.False(GameHost.Get<Canvas>("LicenceCanvas").enabled);
            var lines = File.ReadAllLines(LicenceFile);
            Assert.Equal("OK", lines[0]);
            Assert.StartsWith("Date:", lines[1]);

            Play.Again(() =>
            {
                GameHost.Start();
                GameHost.Frames(2);
                Assert.False(GameHost.Get<Canvas>("LicenceCanvas").enabled);
            });
        });
    });

    [Fact]
    public void Licence_prompt_blocks_the_title_behind_it() => Play.Run(() =>
    {
        GameHost.Start();
        GameHost.Frames(2);
        // The click is turned away because the licence canvas covers the button, so gaze stays
        // off.
        GameHost.Click("Canvas/EyeCon_Btn");
        Assert.True(G.Logged("Host: EyeCon_Btn is behind LicenceCanvas"));
        Assert.False(StaticVariableField.GazeEnabled_bool);
    });

    /// <summary>A local web server that answers every request with the given version text.</summary>
    static HttpListener Serve(string version, out string address)
    {
        // Port 0 makes the system pick a free loopback port; it is then stopped so HttpListener
        // can take that number.
        var port = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
        port.Start();
        int n = ((IPEndPoint)port.LocalEndpoint).Port;
        port.Stop();
        address = "http://127.0.0.1:" + n + "/";
        var listener = new HttpListener();
        listener.Prefixes.Add(address);
        listener.Start();
        new Thread(() =>
        {
            try
            {
                // Stopping or disposing the listener makes GetContext throw; both exceptions are
                // caught so the background thread ends quietly.
                while (listener.IsListening)
                {
                    var ctx = listener.GetContext();
                    // Only paths ending in ".ver" get the version text with 200; every other path
                    // gets an empty 404.
                    var body = Encoding.ASCII.GetBytes(ctx.Request.Url.AbsolutePath.EndsWith(".ver") ? version : "");
                    ctx.Response.StatusCode = ctx.Request.Url.AbsolutePath.EndsWith(".ver") ? 200 : 404;
                    ctx.Response.OutputStream.Write(body);
                    ctx.Response.Close();
                }
            }
            catch (HttpListenerException) { }
            catch (ObjectDisposedException) { }
        }) { IsBackground = true }.Start();
        return listener;
    }

    static void CheckUpdate(string remote, bool reminder)
    {
        // The using declaration stops the server when the method returns, and the host variable is
        // cleared in finally.
        using var server = Serve(remote, out var address);
        Environment.SetEnvironmentVariable("WEB_REQUEST_HOST", address);
        try
        {
            G.StartAccepted();
            G.Until(() => false, 1f);
            Assert.Equal(reminder, GameHost.Find("Canvas/UpdateRemind").activeSelf);
            Assert.Equal(reminder, GameHost.Find("Canvas/Link_Btn").activeSelf);
            if (reminder)
            {
                // The reminder shows the running version, a newline, then the remote one.
                Assert.Equal(Application.version + "\n" + remote, GameHost.Get<TMP_Text>("Canvas/UpdateRemind/VerNum_Text").text);
                GameHost.Click("Canvas/Link_Btn");
                Assert.True(G.Logged("OpenURL: https://"));
                GameHost.Click("Canvas/UpdateRemind/OK_Btn");
                Assert.False(GameHost.Find("Canvas/UpdateRemind").activeSelf);
            }
        }
        finally { Environment.SetEnvironmentVariable("WEB_REQUEST_HOST", null); }
    }

    [Fact]
    public void J3_Update_check_reminds_of_a_newer_version() => Play.Run(() =>
    {
        // 1.0.1 and 2.0.0 bring up the reminder while 1.0.0 and 0.9.9 do not, each in a fresh
        // start in the same folder.
        CheckUpdate("1.0.1", true);
        Play.Again(() => CheckUpdate("1.0.0", false));
        Play.Again(() => CheckUpdate("0.9.9", false));
        Play.Again(() => CheckUpdate("2.0.0", true));
    });

    [Fact]
    public void J4_Single_instance_a_second_copy_quits() => Play.Run(() =>
    {
        // The built game binary that sits beside the test assemblies.
        var game = Path.Combine(AppContext.BaseDirectory, "GazeGame");
        Process Launch()
        {
            var p = Process.Start(new ProcessStartInfo(game)
            {
                RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false,
                WorkingDirectory = Directory.GetCurrentDirectory(),
            });
            return p;
        }
        using var first = Launch();
        var firstOut = new StringBuilder();
        first.OutputDataReceived += (s, e) => { lock (firstOut) firstOut.AppendLine(e.Data); };
        first.BeginOutputReadLine();
        // The first copy prints "Scenes:" once it is up; the second is launched only after that,
        // within 20 s.
        Assert.True(SpinWait.SpinUntil(() => { lock (firstOut) return firstOut.ToString().Contains("Scenes:"); }, 20000));

        using var second = Launch();
        // ReadToEnd returns only when the second copy closes its output, so its whole message is
        // there.
        var secondOut = second.StandardOutput.ReadToEnd();
        Assert.True(second.WaitForExit(20000));
        Assert.Contains("同じアプリがすでに起動しています.", secondOut);

        Assert.False(first.HasExited);
        lock (firstOut) Assert.DoesNotContain("同じアプリがすでに起動しています.", firstOut.ToString());
        // A command that names no object is reported, and the next one follows.
        first.StandardInput.WriteLine("show No_Such_Object");
        Assert.True(SpinWait.SpinUntil(() => { lock (firstOut) return firstOut.ToString().Contains("No object at No_Such_Object"); }, 20000));
        first.StandardInput.WriteLine("quit");
        Assert.True(first.WaitForExit(20000));
        Assert.Equal(0, first.ExitCode);
    });

    [Fact]
    public void J5_Language_follows_the_dropdown_and_is_kept() => Play.Run(() =>
    {
        G.StartAccepted();
        const string general = TitleScene.Options + "/General_Panel/";
        // The texts start in English, and the dropdown lists English first and Japanese second.
        Assert.Equal("Shooting Gallery", GameHost.Get<TMP_Text>("Canvas/Title_Text").text);
        Assert.Equal("Language", GameHost.Get<UnityEngine.UI.Text>(general + "Language_Text").text);
        Assert.Equal("Image shooting", GameHost.Get<UnityEngine.UI.Text>("Canvas/Normal_Button/Text").text);
        var dropdown = GameHost.Get<TMP_Dropdown>(general + "Language_Dropdown");
        Assert.Equal(new[] { "English", "日本語" }, dropdown.options.Select(o => o.text));
        GameHost.Key(KeyCode.O);
        // Choosing index 1 switches the title, the option label and the button text at once.
        GameHost.Select(general + "Language_Dropdown", 1);
        Assert.Equal("しゃてき", GameHost.Get<TMP_Text>("Canvas/Title_Text").text);
        Assert.Equal("言語", GameHost.Get<UnityEngine.UI.Text>(general + "Language_Text").text);
        Assert.Equal("画像しゃてき", GameHost.Get<UnityEngine.UI.Text>("Canvas/Normal_Button/Text").text);

        Play.Again(() =>
        {
            G.StartAccepted();
            // After the restart the kept choice comes back as Japanese, with the dropdown on index
            // 1.
            Assert.Equal(Langage.Japanese, Localize.langage);
            Assert.Equal(1, GameHost.Get<TMP_Dropdown>(TitleScene.Options + "/General_Panel/Language_Dropdown").value);
            Assert.Equal("しゃてき", GameHost.Get<TMP_Text>("Canvas/Title_Text").text);
        });
    });

    [Fact]
    public void J18_Gaze_helper_starts_toggles_reports_and_stops() => Play.Run(() =>
    {
        // Each line is "x y". The line "640.7 360" gives Eyes_X 640, the fraction dropped, and
        // Eyes_Y Screen.height − 360, since y is counted from the other edge.
        File.WriteAllText("gaze.txt", "100 200\n640.7 360\n");
        Environment.SetEnvironmentVariable("EYEMOT_GAZE_FILE", Path.GetFullPath("gaze.txt"));
        try
        {
            G.StartAccepted();
            Assert.NotNull(exe_awake.cmdprocess);
            int helper = exe_awake.cmdprocess.Id;
            // The helper logs "No!" while gaze is off and "Yes!" once it is turned on.
            Assert.True(G.Until(() => G.Logged("No!")));
            Assert.True(G.Until(() => exe_awake.Eyes_X == 640 && exe_awake.Eyes_Y == Screen.height - 360));

            GameHost.Click("Canvas/EyeCon_Btn");
            Assert.True(G.Until(() => G.Logged("Yes!")));
            Assert.True(StaticVariableField.GazeEnabled_bool);
            Assert.True(EyeCon_Controll.Gazemouse_is_running);

            // "No!" lines are counted before X, so only a new one shows the switch-off.
            int offs = G.Count("No!");
            GameHost.Key(KeyCode.X);
            Assert.True(G.Until(() => G.Count("No!") > offs));
            Assert.False(StaticVariableField.GazeEnabled_bool);

            // A 2.1 s dwell on the gaze button turns it on again, making the second "Yes!".
            GameHost.Hover("Canvas/EyeCon_Btn", 2.1f);
            Assert.True(G.Until(() => G.Count("Yes!") == 2));

            // Quit clears cmdprocess, and the helper process is gone within 3 s.
            Engine.Quit();
            Assert.Null(exe_awake.cmdprocess);
            Assert.True(SpinWait.SpinUntil(() => Process.GetProcesses().All(p => p.Id != helper), 3000));
        }
        finally { Environment.SetEnvironmentVariable("EYEMOT_GAZE_FILE", null); }
    });
}
