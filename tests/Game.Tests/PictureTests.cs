// Your pictures and questions: the picture pages of the title scene and their .inf files.
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;
using Dropdown = UnityEngine.UI.Dropdown;
using Toggle = UnityEngine.UI.Toggle;

/// <summary>
/// Runs the title scene's picture pages through Play.Run and checks each result twice: once in the
/// player's .inf file on disk, and once in the static arrays on UseImageSelectManager that the
/// round reads.
/// </summary>
public class PictureTests
{
    /// <summary>
    /// Each page path ends in a slash, so "Dropdown_Parent/StageN/..." can be appended directly.
    /// </summary>
    const string Page4 = TitleScene.Pages + "/4PanelCanvas/";
    const string Page2 = TitleScene.Pages + "/2PanelCanvas/";
    const string Page3 = TitleScene.Pages + "/3PanelCanvas/";

    /// <summary>
    /// Record 0 of an .inf file is the header, so stage N is record N. Trim drops the newline that
    /// follows each "@". In a 4-panel record, field 0 is the stage, 1 the question, 2 to 5 the
    /// pictures and 6 to 9 the answer marks.
    /// </summary>
    static string[] Record(string player, string layout, int stage)
        => File.ReadAllText($"YOUR_RESOURCES/Settings/{player}/{player}_{layout}.inf").Split('@')[stage].Trim().Split(',');

    /// <summary>
    /// The dropdown for picture panel `panel` of stage `stage` on the given page.
    /// </summary>
    static Dropdown Pick(string page, int stage, int panel) => GameHost.Get<Dropdown>($"{page}Dropdown_Parent/Stage{stage}/Dropdown{panel}");

    /// <summary>
    /// The O key has to open the options before the layout button can be clicked.
    /// </summary>
    static void OpenPage(string num)
    {
        GameHost.Key(KeyCode.O);
        GameHost.Click(TitleScene.Options + "/" + num);
    }

    /// <summary>
    /// Sets up picture folders for three layouts, including a movie file with a same-named png. It
    /// then follows one 4-panel pick through the page, the file, Load, a player switch and the
    /// random button.
    /// </summary>
    [Fact]
    public void J19_Pictures_are_listed_picked_marked_saved_and_loaded() => Play.Run(() =>
    {
        G.Picture("YOUR_RESOURCES/4Panels/apple.png", 40, 30);
        G.Picture("YOUR_RESOURCES/4Panels/bird.jpg", 64, 48);
        G.Picture("YOUR_RESOURCES/4Panels/clip.png", 16, 16);
        // The 16 zero bytes are never decoded; the file only has to be listed, with clip.png
        // serving as its thumbnail (see below).
        File.WriteAllBytes("YOUR_RESOURCES/4Panels/clip.mp4", new byte[16]);
        G.Picture("YOUR_RESOURCES/2Panels/cat.png", 20, 20);
        G.Picture("YOUR_RESOURCES/2Panels/dog.png", 20, 20);
        G.Picture("YOUR_RESOURCES/3Panels/one.png", 20, 20);
        G.Picture("YOUR_RESOURCES/3Panels/two.png", 20, 20);
        G.StartAccepted();
        GameHost.Frames(5);
        // Only the 2-, 3- and 4-panel folders were written here, so the 1-, 9- and 15-panel
        // folders must come from start-up.
        foreach (var n in new[] { 1, 2, 3, 4, 9, 15 }) Assert.True(Directory.Exists($"YOUR_RESOURCES/{n}Panels"));

        // Every dropdown lists the layout's files; an empty folder gives the placeholder.
        OpenPage("Num_4");
        var first = Pick(Page4, 1, 1);
        Assert.Equal(new[] { "apple.png", "bird.jpg", "clip.mp4", "clip.png" }, first.options.Select(o => o.text));
        // Option 1 is bird.jpg, and its image texture keeps the 64 pixel width it was written
        // with.
        Assert.Equal(64, first.options[1].image.texture.width);
        // No 9-panel picture is written in this test, so that folder is empty.
        Assert.Equal(new[] { "NoImage" }, Pick(TitleScene.Pages + "/9PanelCanvas/", 5, 3).options.Select(o => o.text));
        Assert.EndsWith("clip.png", UseImageSelectManager.Get_Thumbnail_Path("4", "clip.mp4"));

        // A pick and its answer mark are written to the player's file and handed to the round.
        GameHost.Select(Page4 + "Dropdown_Parent/Stage2/Dropdown3", 1);
        GameHost.Click(Page4 + "Dropdown_Parent/Stage2/Toggle3");
        // (A new file starts with the folder's first file in every panel.)
        var files = first.options.Select(o => o.text).ToList();
        // The folder's first file is taken from the directory listing, because that order is not
        // necessarily the alphabetical order the dropdown shows.
        var basis = Path.GetFileName(Directory.GetFiles("YOUR_RESOURCES/4Panels")[0]);
        // Traced: stage "2", empty question, pictures basis, basis, bird.jpg, basis, then answer 3
        // (field 8) holds bird.jpg and the other answers are empty.
        Assert.Equal(new[] { "2", "", basis, basis, "bird.jpg", basis, "", "", "bird.jpg", "" }, Record("Guest", "04Panels", 2));
        // The flat index is (stage-1)*4 + (panel-1), so stage 2, panel 3 gives (2-1)*4 + 2 = 6.
        Assert.Equal("bird.jpg", UseImageSelectManager.UseImageName_FourPanels[6]);
        Assert.EndsWith("/YOUR_RESOURCES/4Panels/bird.jpg", UseImageSelectManager.FourPanelImages_Path[6]);
        // A new pick for a marked panel is kept, and the mark of the old picture goes.
        GameHost.Click(Page4 + "Dropdown_Parent/Stage3/Toggle1");
        // Marking panel 1 of stage 3 writes that panel's picture name into Answer.1, which is
        // field 6.
        Assert.Equal(basis, Record("Guest", "04Panels", 3)[6]);
        // Picks a file that is neither basis nor bird.jpg, so the change is visible.
        var other = files.First(f => f != basis && f != "bird.jpg");
        GameHost.Select(Page4 + "Dropdown_Parent/Stage3/Dropdown1", files.IndexOf(other));
        // Field 2 is Fig.1 and field 6 is Answer.1.
        Assert.Equal(new[] { other, "" }, Record("Guest", "04Panels", 3).Where((_, i) => i == 2 || i == 6));
        Assert.Equal(other, Pick(Page4, 3, 1).captionText.text);
        Assert.False(GameHost.Get<Toggle>(Page4 + "Dropdown_Parent/Stage3/Toggle1").isOn);
        // The same on the 3-panel page.
        GameHost.Click("ImageSelectCanvas/Back_Option_Btn");
        GameHost.Click(TitleScene.Options + "/Num_3");
        GameHost.Click(Page3 + "Dropdown_Parent/Stage1/Toggle1");
        var three = Pick(Page3, 1, 1);
        // The 3-panel folder holds one.png and two.png, so 1 - value flips between index 0 and 1
        // and always picks the other picture.
        int next = 1 - three.value;
        var pick = three.options[next].text;
        GameHost.Select(Page3 + "Dropdown_Parent/Stage1/Dropdown1", next);
        Assert.Equal(pick, Record("Guest", "03Panels", 1)[2]);
        GameHost.Click("ImageSelectCanvas/Back_Option_Btn");
        GameHost.Click(TitleScene.Options + "/Num_4");

        // Load reads the file back into the page and into what the round reads.
        var file = "YOUR_RESOURCES/Settings/Guest/Guest_04Panels.inf";
        // Stage 2's record starts "2,," (an empty question) followed by Fig.1, so this edit
        // changes only that panel on disk.
        File.WriteAllText(file, File.ReadAllText(file).Replace($"2,,{basis},", $"2,,{other},"));
        GameHost.Click(Page4 + "Load_Btn");
        GameHost.Click("ImageSelectCanvas/Dialog_Load/Yes_Btn");
        Assert.Equal("Loaded!", GameHost.Get<TextMeshProUGUI>("ImageSelectCanvas/Finish_Text").text);
        // Stage 2, panel 1 is flat index (2-1)*4 + 0 = 4 in the name array.
        Assert.Equal(files.IndexOf(other), Pick(Page4, 2, 1).value);
        Assert.Equal(other, UseImageSelectManager.UseImageName_FourPanels[4]);
        Assert.True(GameHost.Get<Toggle>(Page4 + "Dropdown_Parent/Stage2/Toggle3").isOn);
        // The answers are indexed by stage, then panel: [1][2] is stage 2, panel 3, the bird.jpg
        // mark set earlier.
        Assert.Equal("bird.jpg", UseImageSelectManager.CorrectImageName_FourPanels[1][2]);

        // The 2-panel page shows what Load read.
        GameHost.Click("ImageSelectCanvas/Back_Option_Btn");
        GameHost.Click(TitleScene.Options + "/Num_2");
        // Whichever file a new 2-panel record started with, stage 4's Fig.2 becomes the other one.
        // After the first replace has run, the second pattern no longer matches.
        File.WriteAllText("YOUR_RESOURCES/Settings/Guest/Guest_02Panels.inf", File.ReadAllText("YOUR_RESOURCES/Settings/Guest/Guest_02Panels.inf").Replace("4,,cat.png,cat.png", "4,,cat.png,dog.png").Replace("4,,dog.png,dog.png", "4,,dog.png,cat.png"));
        // Field 3 is Fig.2.
        var second = Record("Guest", "02Panels", 4)[3];
        GameHost.Click(Page2 + "Load_Btn");
        GameHost.Click("ImageSelectCanvas/Dialog_Load/Yes_Btn");
        Assert.Equal(second, Pick(Page2, 4, 2).captionText.text);
        Assert.NotEqual(second, Pick(Page2, 4, 1).captionText.text);

        // Another player has his own picks; coming back restores these.
        GameHost.Click("ImageSelectCanvas/Back_Option_Btn");
        // Player index 1 writes its files under the folder name 01_MOMOTARO.
        GameHost.Select(TitleScene.Options + "/Player_Dropdown", 1);
        GameHost.Frames(2);
        // A new player's file starts from the folder's first file, so Fig.3 of stage 2 is basis
        // and not Guest's bird.jpg.
        Assert.Equal(basis, Record("01_MOMOTARO", "04Panels", 2)[4]);
        Assert.Equal(files.IndexOf(basis), Pick(Page4, 2, 3).value);
        GameHost.Select(TitleScene.Options + "/Player_Dropdown", 0);
        GameHost.Frames(2);
        Assert.Equal(files.IndexOf(other), Pick(Page4, 2, 1).value);
        Assert.Equal(second, Pick(Page2, 4, 2).captionText.text);

        // The random button picks for every dropdown, each pick written.
        GameHost.Click(TitleScene.Options + "/Num_4");
        // The 25 frames let the random pass finish; its Selecting_BackGround overlay must be
        // hidden again afterwards.
        GameHost.Click(Page4 + "Random_Btn");
        GameHost.Frames(25);
        Assert.False(GameHost.Find(Page4 + "Selecting_BackGround").activeSelf);
        // Stage by stage, panel by panel, matching the order of Fig.1 to Fig.4 in each record.
        var picks = Enumerable.Range(1, 5).SelectMany(s => Enumerable.Range(1, 4).Select(p => Pick(Page4, s, p).captionText.text)).ToList();
        // With four files, twenty random picks that all came out the same would show that nothing
        // was randomized.
        Assert.True(picks.Distinct().Count() > 1);
        Assert.Equal(picks, Enumerable.Range(1, 5).SelectMany(s => Record("Guest", "04Panels", s).Skip(2).Take(4)));
        G.NoExceptions();
    });

    /// <summary>
    /// The text reaches the game only on submit, not while it is being typed.
    /// </summary>
    static void Ask(string field, string text)
    {
        GameHost.Focus(field);
        GameHost.Type(text);
        GameHost.Submit();
    }

    /// <summary>
    /// Types questions into several stages and layouts, then checks the file fields, the question
    /// arrays, the per-player state and Load.
    /// </summary>
    [Fact]
    public void J20_Questions_are_saved_per_stage_and_shown_again() => Play.Run(() =>
    {
        G.StartAccepted();
        GameHost.Frames(5);
        OpenPage("Num_4");
        Ask(Page4 + "Dropdown_Parent/Stage2/Question2", "Which is red?");
        Assert.Equal("Which is red?", Record("Guest", "04Panels", 2)[1]);
        Assert.Equal("", Record("Guest", "04Panels", 1)[1]);
        // The question arrays are indexed by stage - 1.
        Assert.Equal("Which is red?", UseImageSelectManager.Question_FourPanels[1]);
        // A comma or "@" in a question would split the record: they are left out.
        Ask(Page4 + "Dropdown_Parent/Stage3/Question3", "Red, or @blue?");
        Assert.Equal(new[] { "3", "Red or blue?" }, Record("Guest", "04Panels", 3).Take(2));
        // The stripped question still leaves the record with its 10 fields.
        Assert.Equal(10, Record("Guest", "04Panels", 3).Length);
        GameHost.Click("ImageSelectCanvas/Back_Option_Btn");
        GameHost.Click(TitleScene.Options + "/Num_1");
        // The 1-panel page sits under 1PanelBackGround, not under a canvas path like the other
        // pages.
        Ask(TitleScene.Pages + "/1PanelBackGround/Dropdown_Parent/Stage5/Question5", "Find the bird");
        Assert.Equal("Find the bird", Record("Guest", "01Panels", 5)[1]);

        // Another player's questions are his own; coming back shows these again.
        GameHost.Click("ImageSelectCanvas/Back_Option_Btn");
        // Player index 4 has typed no questions, so its field and array slot are empty.
        GameHost.Select(TitleScene.Options + "/Player_Dropdown", 4);
        GameHost.Frames(2);
        var field = GameHost.Get<TMP_InputField>(Page4 + "Dropdown_Parent/Stage2/Question2");
        Assert.Equal("", field.text);
        Assert.Equal("", UseImageSelectManager.Question_FourPanels[1]);
        GameHost.Select(TitleScene.Options + "/Player_Dropdown", 0);
        GameHost.Frames(2);
        Assert.Equal("Which is red?", field.text);
        // Stage 5 is index 4, and it comes back after the switch as well.
        Assert.Equal("Find the bird", UseImageSelectManager.Question_OnePanels[4]);

        // Load shows what the file says.
        var file = "YOUR_RESOURCES/Settings/Guest/Guest_04Panels.inf";
        File.WriteAllText(file, File.ReadAllText(file).Replace("Which is red?", "Which is blue?"));
        GameHost.Click(TitleScene.Options + "/Num_4");
        GameHost.Click(Page4 + "Load_Btn");
        GameHost.Click("ImageSelectCanvas/Dialog_Load/Yes_Btn");
        Assert.Equal("Which is blue?", UseImageSelectManager.Question_FourPanels[1]);
        G.NoExceptions();
    });

    /// <summary>
    /// Writes a 9-panel file by hand, with one missing picture and a question per stage. It then
    /// checks the listing of same-named files, the replacement of a missing picture and the movie
    /// page.
    /// </summary>
    [Fact]
    public void Picture_files_take_what_is_there_and_unknown_layouts_change_nothing() => Play.Run(() =>
    {
        G.Picture("YOUR_RESOURCES/9Panels/star.png", 10, 10);
        Directory.CreateDirectory("YOUR_RESOURCES/Settings/Guest");
        // Stage, question, nine pictures and nine answers make 20 fields, and the " @\n" ending
        // makes the header record 0.
        var header = "Stage,Question.,Fig.1,Fig.2,Fig.3,Fig.4,Fig.5,Fig.6,Fig.7,Fig.8,Fig.9,Answer.1, Answer.2, Answer.3, Answer.4, Answer.5,Answer.6, Answer.7, Answer.8, Answer.9 @\n";
        // After i, Q{i}, gone.png and eight star.png come nine commas, which add nine empty answer
        // fields, for 20 in all.
        var rows = Enumerable.Range(1, 5).Select(i => $"{i},Q{i},gone.png,star.png,star.png,star.png,star.png,star.png,star.png,star.png,star.png,,,,,,,,,");
        // Rows are joined with "@\n", so row i lands in record i and the last row has no trailing
        // "@".
        File.WriteAllText("YOUR_RESOURCES/Settings/Guest/Guest_09Panels.inf", header + string.Join("@\n", rows));
        foreach (var n in new[] { 1, 2, 3, 4, 15 })
        {
            G.Picture($"YOUR_RESOURCES/{n}Panels/sun.png", 10, 10);
            G.Picture($"YOUR_RESOURCES/{n}Panels/sun.jpg", 10, 10);
        }
        G.StartAccepted();
        GameHost.Frames(5);

        // Two pictures with one name before the dot are both listed on every page.
        foreach (var page in new[] { "1PanelBackGround/Dropdown_Parent", "2PanelCanvas/Dropdown_Parent", "3PanelCanvas/Dropdown_Parent", "4PanelCanvas/Dropdown_Parent", "15PanelCanvas/Dropdown_Parent" })
            Assert.Equal(new[] { "sun.jpg", "sun.png" }, GameHost.Get<Dropdown>($"{TitleScene.Pages}/{page}/Stage1/Dropdown1").options.Select(o => o.text).OrderBy(t => t));

        // A picture that is no longer in the folder gives way to the folder's first, on disk too.
        Assert.Equal(new[] { "star.png", "star.png" }, Record("Guest", "09Panels", 3).Skip(2).Take(2));
        Assert.Equal("Q3", UseImageSelectManager.Question_NinePanels[2]);
        // Stage 1, panel 1 is flat index 0.
        Assert.Equal("star.png", UseImageSelectManager.UseImageName_NinePanels[0]);

        // Questions typed on the single-panel movie page name no layout file: nothing is written.
        OpenPage("Num_1");
        GameHost.Click(TitleScene.Pages + "/OnePanelMode/Movie_Btn");
        // Reading the file here also requires that the 1-panel file already exists after start-up.
        var before = File.ReadAllText("YOUR_RESOURCES/Settings/Guest/Guest_01Panels.inf");
        Ask(TitleScene.Pages + "/1PanelMovieBackGround/Question1", "Watch this");
        Assert.Equal(before, File.ReadAllText("YOUR_RESOURCES/Settings/Guest/Guest_01Panels.inf"));
        G.NoExceptions();
    });
}
