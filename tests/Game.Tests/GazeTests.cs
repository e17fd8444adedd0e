// Gaze recording and its results: the CSV log, heat map and line images, screenshots, the status
// panel, the result pictures, the sound recording and the single-panel replay.
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GazeTests
{
    const string Record = "YOUR_RECORD/Guest/";

    static System.Drawing.Color Pixel(string file, int x, int y)
    {
        using var bitmap = new System.Drawing.Bitmap(file);
        Assert.Equal((1920, 1080), (bitmap.Width, bitmap.Height));
        return bitmap.GetPixel(x, y);
    }

    /// <summary>Turns the gaze on with the X key once the helper has started (it answers) and looks along a path.</summary>
    static void LookAlongPath()
    {
        Assert.True(G.Until(() => G.Count("No!") == 2));
        GameHost.Key(KeyCode.X);
        Assert.True(G.Until(() => StaticVariableField.GazeEnabled_bool));
        for (int i = 0; i < 30; i++)
        {
            GameHost.Mouse(400 + 20 * i, 300 + 10 * i);
            GameHost.Frames(1);
        }
    }

    [Fact]
    public void J29_The_gaze_is_recorded_and_its_results_written_and_shown() => Play.Run(() =>
    {
        G.Picture("YOUR_RESOURCES/4Panels/red.png", 20, 20);
        G.ToRound("Num_4", () =>
        {
            GameHost.Click(TitleScene.Options + "/General_Tab");
            GameHost.Select(TitleScene.Options + "/General_Panel/Language_Dropdown", 1);
        });
        LookAlongPath();

        // The recording runs with the session and holds the scene-change keys back.
        Assert.True(AudioCreateAndMakeMovie.CreateRecord_Flag);
        GameHost.Key(KeyCode.T);
        GameHost.Wait(0.6f);
        Assert.Equal("second", SceneManager.GetActiveScene().name);

        // The pointer dwells on the second panel, moving 4 px a frame.
        GameHost.Hover("Target_Panel (1)", 0.5f, 4);
        Assert.Equal(0.5f, StaticVariableField.DwellTime_flo_arr2[1], 1);
        Assert.InRange(StaticVariableField.GazeDistance_flo_arr2[1], 50f, 64f);
        // Two dwells on the third panel count only the steps within each.
        GameHost.Hover("Target_Panel (2)", 0.3f, 4);
        GameHost.Hover("Target_Panel (2)", 0.3f, 4);
        Assert.Equal(64f, StaticVariableField.GazeDistance_flo_arr2[2], 1);

        // The arrow ends the set: the panels drop and the results come.
        GameHost.Key(KeyCode.RightArrow);
        GameHost.Wait(0.7f);
        foreach (var p in GameObject.FindGameObjectsWithTag("target").Where(p => p.GetComponent<Rigidbody>().velocity.z > 0).ToList())
            GameHost.Collide(p, GameObject.Find("Floor(Clone)"));
        Assert.True(G.Until(() => shateki_manege.HeatMapEnabled, 20));
        Assert.False(AudioCreateAndMakeMovie.CreateRecord_Flag);

        var csv = Directory.GetFiles(Record, "*_04-01.csv").Single();
        var date = Path.GetFileName(csv).Substring(0, 15);
        var lines = File.ReadAllLines(csv);
        Assert.Equal("#Date,TotalDistance", lines[0]);
        Assert.StartsWith("#Mode,Background,Guns,DwellTime,Status,Icons,YOURBGM,NumberOfPanels,Dwelltime_1,GazeDistance_1,", lines[2]);
        Assert.StartsWith("YOUR_RESOURCES,RedAndWhite,Gun,1.0,On,On,EyeMoT_DefaultBGM,4,0.0,0,0.5,", lines[3]);
        var count = int.Parse(lines[5].Split(',')[2]);
        Assert.StartsWith("1920,1080,", lines[5]);
        var samples = lines.Skip(7).Select(l => l.Split(',')).ToList();
        Assert.Equal(count, samples.Count);
        Assert.Contains(samples, s => s[1] == "400" && s[2] == "300");
        Assert.Contains(samples, s => s[1] == "980" && s[2] == "590");
        Assert.True(samples.Zip(samples.Skip(1), (a, b) => float.Parse(b[0]) > float.Parse(a[0])).All(x => x));

        // The status panel, in the chosen language.
        const string status = "HeatMap_Canvas/Status_BackGround/";
        Assert.Equal("ユーザー", GameHost.Get<TMP_Text>(status + "UserName_Propaty_Image/Key_Text").text);
        Assert.Equal("Guest", GameHost.Get<TMP_Text>(status + "UserName_Propaty_Image/Value_Text").text);
        Assert.Equal("総移動距離", GameHost.Get<TMP_Text>(status + "TotalDistance_Propaty_Image/Key_Text").text);
        Assert.Equal(lines[1].Split(',')[1] + " px", GameHost.Get<TMP_Text>(status + "TotalDistance_Propaty_Image/Value_Text").text);
        Assert.Matches(@"^\d\d/\d\d \d\d:\d\d$", GameHost.Get<TMP_Text>(status + "Date_Propaty_Image/Value_Text").text);
        var results = Object.FindObjectsOfType<DwellTimeAndGazeDistance>().Select(t => t.GetComponent<TMP_Text>().text).ToList();
        Assert.Equal(8, results.Count);
        Assert.Contains("0.5[s]", results);
        Assert.Contains(results, t => t.EndsWith("[px]") && t != "0[px]");

        // The images are drawn from the recorded positions at the screen's size.
        Assert.True(G.Until(() => File.Exists(Record + date + "_SS_HM.png") && new FileInfo(Record + date + "_SS_HM.png").Length > 0, 20));
        GameHost.Wait(0.5f);
        Assert.True(Pixel(Record + date + "_HM.png", 400, 1079 - 300).A > 0);
        Assert.Equal(0, Pixel(Record + date + "_HM.png", 1900, 20).A);
        Assert.True(Pixel(Record + date + "_Line.png", 410, 1079 - 305).A > 0);
        Assert.Equal(0, Pixel(Record + date + "_Line.png", 100, 1000).A);
        Assert.Equal(Pixel(Record + "Screenshot_" + date + ".png", 1900, 20), Pixel(Record + date + "_SS_HM.png", 1900, 20));
        Assert.NotEqual(Pixel(Record + "Screenshot_" + date + ".png", 400, 1079 - 300), Pixel(Record + date + "_SS_HM.png", 400, 1079 - 300));
        Assert.True(File.Exists(Record + date + "_04-01.png"));
        Assert.True(new FileInfo(Record + date + "_04-01.wav").Length > 44);

        GameHost.Key(KeyCode.T);
        Assert.True(G.Until(() => SceneManager.GetActiveScene().name == "TitleScene"));
    });

    [Fact]
    public void J30_A_single_panel_replays_its_gaze_with_skip_and_repeat() => Play.Run(() =>
    {
        G.Picture("YOUR_RESOURCES/1Panels/tree.png", 40, 30);
        G.Picture("YOUR_RESOURCES/1Panels/sea.png", 30, 40);
        G.Stages("01Panels", "Stage,Question.,Fig.1@\n", "1,,sea.png,", "2,,tree.png,", "3,,sea.png,", "4,,sea.png,", "5,,sea.png,");
        G.ToRound("Num_1");
        LookAlongPath();
        GameHost.Key(KeyCode.RightArrow);
        Assert.True(G.Until(() => StaticVariableField.GazeTraceRunning, 20));
        var date = Path.GetFileNameWithoutExtension(Directory.GetFiles(Record, "*.csv").Single()).Substring(0, 15);

        // The eye icon walks the recorded points on the replay canvas (its centre is the screen's).
        var icon = GameHost.Find("EyeTrace_Canvas/EyeIcon").transform;
        var skip = GameHost.Get<UnityEngine.UI.Button>("EyeTrace_Canvas/Skip_Btn");
        var repeat = GameHost.Get<UnityEngine.UI.Button>("EyeTrace_Canvas/Repeat_Btn");
        Assert.True(skip.interactable);
        Assert.False(repeat.interactable);
        var recorded = File.ReadAllLines(Directory.GetFiles(Record, "*.csv").Single()).Skip(7).Select(l => string.Join(",", l.Split(',').Skip(1))).ToList();
        var shown = Enumerable.Range(0, 10).Select(_ => { GameHost.Frames(1); return icon.localPosition; }).ToList();
        Assert.True(shown.Distinct().Count() > 5);
        Assert.All(shown, p => Assert.Contains($"{p.x + 960},{p.y + 540}", recorded));
        var trail = GameHost.Get<TrailRenderer>("GazeTrail_Object");
        Assert.Equal(3f, trail.time);

        // Skip ends it: the results show, and this panel's screenshot is saved.
        GameHost.Click("EyeTrace_Canvas/Skip_Btn");
        GameHost.Frames(2);
        Assert.False(StaticVariableField.GazeTraceRunning);
        Assert.True(shateki_manege.HeatMapEnabled);
        Assert.Equal(0f, trail.time);
        Assert.True(repeat.interactable);
        Assert.False(skip.interactable);
        Assert.True(File.Exists(Record + date + "_01-01.png"));
        Assert.True(File.Exists(Record + date + ".png"));

        // Repeat plays it again, to its end.
        GameHost.Click("EyeTrace_Canvas/Repeat_Btn");
        Assert.False(repeat.interactable);
        Assert.True(StaticVariableField.GazeTraceRunning);
        Assert.False(shateki_manege.HeatMapEnabled);
        Assert.True(G.Until(() => !StaticVariableField.GazeTraceRunning));
        Assert.Single(Directory.GetFiles(Record, date + "_01-0*.png"));

        // The arrow goes on to the next picture (a second later, so the set has its own file names).
        System.Threading.Thread.Sleep(1000);
        GameHost.Key(KeyCode.RightArrow);
        GameHost.Wait(3f);
        Assert.Equal(2, shateki_manege.Set_Counter);
        Assert.Equal("tree", GameHost.Get<MeshRenderer>("Prefab_Panel_Ex").material.mainTexture.name);
        G.Until(() => Directory.GetFiles(Record, "*_SS_HM.png").Any(f => new FileInfo(f).Length > 0), 20);

        // The longer second set logs its own times, rising from its start.
        GameHost.Key(KeyCode.RightArrow);
        Assert.True(G.Until(() => Directory.GetFiles(Record, "*_SS_HM.png").Count(f => new FileInfo(f).Length > 0) == 2, 20));
        var times = File.ReadAllLines(Directory.GetFiles(Record, "*.csv").Max()).Skip(7).Select(l => float.Parse(l.Split(',')[0])).ToList();
        Assert.True(times.Zip(times.Skip(1), (a, b) => b > a).All(x => x));
        G.NoExceptions();
    });
}
